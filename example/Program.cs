// The start: plays the host's part for the splash and Home scenes on the engine stand-in, taps
// Play and prints what the game did.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static void RunUntil(Func<bool> done)
    {
        for (int frame = 0; frame < 1000 && !done(); frame++) Engine.Run(Engine.Step);
    }

    static void Main()
    {
        // Splash: the camera with CsShowFullStartGame asks for level 1 after 3 s.
        var camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<CsShowFullStartGame>();
        RunUntil(() => Application.loadedLevel == 1);
        Console.WriteLine("splash: level " + Application.loadedLevel + " asked");

        // Home: the sound and coin controllers and the Play button.
        var sound = new GameObject("ControllerSound").AddComponent<ControllerSound>();
        sound.loa1 = sound.gameObject.AddComponent<AudioSource>();
        sound.loa2 = sound.gameObject.AddComponent<AudioSource>();
        sound.loa3 = sound.gameObject.AddComponent<AudioSource>();
        sound.tiengbt = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
        sound.tiengcuoi = new[] { new AudioClip() };
        var coin = new GameObject("ControllerCoin").AddComponent<ControllerCoin>();
        coin.gameObject.AddComponent<AudioSource>();
        coin.showCoin = new GameObject("TextCoin").AddComponent<Text>();
        var play = new GameObject("BtPlay").AddComponent<BtPLaycs>();
        play.gameObject.AddComponent<AudioSource>();
        var collider = play.gameObject.AddComponent<Collider2D>();
        collider.enabled = false;
        play.logo = new GameObject("logo");
        play.ng = new GameObject("ng");
        play.posTarGet = new GameObject("posLogo").transform;
        play.posng = new GameObject("posNg").transform;

        RunUntil(() => collider.enabled);
        play.gameObject.SendMessage("OnMouseDown");
        RunUntil(() => Application.loadedLevelName == "Select");

        Console.WriteLine("coins shown: " + coin.showCoin.text);
        Console.WriteLine("tongtien saved: " + PlayerPrefs.GetInt("tongtien"));
        Console.WriteLine("level asked: " + Application.loadedLevelName);
    }
}
