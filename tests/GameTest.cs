// The host's part for the tests: each test starts from a cleared engine and PlayerPrefs, builds
// the objects its scene would hold, and drives them as the engine would.
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
    }

    protected static GameObject Go(string name = "go", GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        g.transform.SetParent(parent?.transform);
        g.SetActive(active);
        return g;
    }

    protected static T Add<T>(string name = "go", GameObject parent = null) where T : Component, new() =>
        Go(name, parent).AddComponent<T>();

    protected static Collider2D Collider(Component c, bool enabled = true)
    {
        var collider = c.gameObject.AddComponent<Collider2D>();
        collider.enabled = enabled;
        return collider;
    }

    protected static void Tap(Component c) => Tap(c.gameObject);
    protected static void Tap(GameObject g) => g.SendMessage("OnMouseDown");

    /// <summary>Runs frames until the condition holds; fails after the given simulated seconds.</summary>
    protected static void RunUntil(Func<bool> done, float seconds = 20)
    {
        for (float t = 0; !done(); t += Engine.Step)
        {
            Assert.True(t < seconds, "condition not reached in time");
            Engine.Run(Engine.Step);
        }
    }

    protected static ControllerSound Sound()
    {
        var sound = Add<ControllerSound>("ControllerSound");
        sound.loa1 = sound.gameObject.AddComponent<AudioSource>();
        sound.loa2 = sound.gameObject.AddComponent<AudioSource>();
        sound.loa3 = sound.gameObject.AddComponent<AudioSource>();
        sound.tiengbt = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
        sound.tiengcuoi = new[] { new AudioClip() };
        return sound;
    }

    /// <summary>The coin controller as the scene holds it, with a saved balance it loads at Start.</summary>
    protected static ControllerCoin Coins(int saved)
    {
        PlayerPrefs.SetInt("tongtien", saved);
        var coin = Add<ControllerCoin>("ControllerCoin");
        coin.gameObject.AddComponent<AudioSource>();
        coin.showCoin = Add<Text>("TextCoin");
        return coin;
    }

    /// <summary>The BoxHetTien prefab as the asset holds it: its content and the X that closes it.</summary>
    protected static GameObject OutOfCoinsBox()
    {
        var box = (GameObject)Resources.Load("BoxHetTien");
        box.tag = "BoxHetTien";
        var content = Go("noidung", box);
        content.transform.localScale = new Vector3(0, 0, 0);
        var x = Add<BtXHetTien>("X", box);
        Collider(x);
        x.boxThongBaoHt = box;
        x.noidung = content;
        return box;
    }
}
