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

    /// <summary>Presses the tool where it is, drags the pointer to the given point and, if asked, lets go.</summary>
    protected static void Drag(Component tool, Vector3 to, bool release = true)
    {
        Input.mousePosition = tool.transform.position;
        Tap(tool);
        Input.mousePosition = to;
        tool.gameObject.SendMessage("OnMouseDrag");
        if (release) tool.gameObject.SendMessage("OnMouseUp");
    }

    /// <summary>Sends the trigger stays that physics sends while the other object is over the box.</summary>
    protected static void Stay(Component box, GameObject other, int times)
    {
        for (int i = 0; i < times; i++) box.gameObject.SendMessage("OnTriggerStay2D", other.GetComponent<Collider2D>());
    }

    /// <summary>Runs frames until the condition holds; fails after the given simulated seconds.</summary>
    protected static void RunUntil(Func<bool> done, float seconds = 20)
    {
        for (float t = 0; !done(); t += Engine.Step)
        {
            Assert.True(t < seconds, "condition not reached in time");
            Engine.Run(Engine.Step);
        }
    }

    /// <summary>The sound controller every scene holds, beside the scene's main camera.</summary>
    protected static ControllerSound Sound()
    {
        Add<Camera>("Main Camera");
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
        if (box.tag == "BoxHetTien") return box;
        box.tag = "BoxHetTien";
        var content = Go("noidung", box);
        content.transform.localScale = new Vector3(0, 0, 0);
        var x = Add<BtXHetTien>("X", box);
        Collider(x);
        x.boxThongBaoHt = box;
        x.noidung = content;
        return box;
    }

    protected static Type PlotClass(int n) => typeof(CsCtrollerDatChon1).Assembly.GetType("CsCtrollerDatChon" + n);

    /// <summary>A bed as the scene holds it: seed (child 0) and plant (child 1) with its flower.</summary>
    protected static CsQuanLiTungLo Bed(GameObject group, string key)
    {
        var bed = Add<CsQuanLiTungLo>(key, group);
        Go("hatgiog", bed.gameObject, false);
        var plant = Go("cayhoa", bed.gameObject, false);
        Go("hoa", plant).AddComponent<SpriteRenderer>();
        bed.tenluu = key + "time";
        bed.namtrangthai = key;
        bed.trangthairandom = key + "random";
        bed.nameluutarget = key + "wait";
        bed.sotrangthai = 1;
        return bed;
    }

    /// <summary>Plot class N with its inactive bed group, built after its save is in PlayerPrefs.</summary>
    protected static dynamic Plot(int n)
    {
        var go = Go("Dat" + n);
        go.AddComponent<SpriteRenderer>();
        Collider(go.transform);
        var group = Go("nhomDat", go, false);
        dynamic plot = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(PlotClass(n)).Invoke(go, null);
        var beds = new GameObject[8];
        var flowers = new GameObject[8];
        for (int k = 0; k < 8; k++)
        {
            beds[k] = Bed(group, "sttSV" + n + "." + k).gameObject;
            flowers[k] = beds[k].transform.GetChild(1).GetChild(0).gameObject;
        }
        plot.Lohoa = beds;
        plot.cachoa = flowers;
        plot.stt = new int[8];
        plot.sttSave = new int[8];
        plot.anhdat = new[] { new Sprite(), new Sprite() };
        var kinds = new Sprite[20];
        for (int k = 0; k < 20; k++) kinds[k] = new Sprite();
        plot.loaihoa = kinds;
        plot.BangChonHoa = Go("BangChonHoa", null, false);
        return plot;
    }
}
