using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GardenTests : GameTest
{
    static void SavePlanted(int n)
    {
        PlayerPrefs.SetInt("hoatrongdat" + n, 5);
        int[] states = { 2, 1, 3, 0, 2, 2, 1, 0 };
        for (int k = 0; k < 8; k++) PlayerPrefs.SetInt("sttSV" + n + "." + k, states[k]);
    }

    [Fact]
    public void EachPlotShowsItsSavedBedsOrTheEmptySprite()
    {
        for (int n = 1; n <= 13; n++)
        {
            SavePlanted(n);
            var planted = Plot(n);
            Engine.Run(0.04f);
            var go = (GameObject)planted.gameObject;
            Assert.Same(planted.anhdat[1], go.GetComponent<SpriteRenderer>().sprite);
            Assert.True(go.transform.GetChild(0).gameObject.activeSelf);
            var beds = (GameObject[])planted.Lohoa;
            Assert.True(beds[0].transform.GetChild(1).gameObject.activeSelf);
            Assert.True(beds[1].transform.GetChild(0).gameObject.activeSelf);
            Assert.False(beds[1].transform.GetChild(1).gameObject.activeSelf);
            Assert.False(beds[2].transform.GetChild(1).GetChild(0).gameObject.activeSelf);
            Assert.False(beds[3].transform.GetChild(0).gameObject.activeSelf);
            Assert.Same(planted.loaihoa[5], ((GameObject)planted.cachoa[7]).GetComponent<SpriteRenderer>().sprite);

            Application.LoadLevel("SelectDat");
            Engine.Run(0.02f);
            PlayerPrefs.SetInt("sttSV" + n + ".0", 1);
            var empty = Plot(n);
            Engine.Run(0.06f);
            Assert.Same(empty.anhdat[0], ((GameObject)empty.gameObject).GetComponent<SpriteRenderer>().sprite);
            Assert.False(((GameObject)empty.gameObject).transform.GetChild(0).gameObject.activeSelf);
            Application.LoadLevel("SelectDat");
            Engine.Run(0.02f);
        }
    }

    [Fact]
    public void TappingAPlotOpensThePickerOrLoadsTheHarvest()
    {
        for (int n = 1; n <= 13; n++)
        {
            Sound();
            SavePlanted(n);
            PlayerPrefs.SetInt("sttSV" + n + ".2time", 1);
            var planted = Plot(n);
            Engine.Run(0.06f);
            Tap((GameObject)planted.gameObject);
            Assert.Equal(n - 1, ControllerGame.indexdat);
            Assert.Equal(5, ControllerLoaiHoa.mahoa);
            Assert.Equal(new[] { 2, 1, 1, 0, 2, 2, 1, 0 }, new[] { ControllerGame.s0, ControllerGame.s1, ControllerGame.s2, ControllerGame.s3, ControllerGame.s4, ControllerGame.s5, ControllerGame.s6, ControllerGame.s7 });
            Assert.Equal("ThuHoach", Application.loadedLevelName);
            Engine.Run(0.02f);

            PlayerPrefs.DeleteAll();
            ControllerGame.indexdat = -1;
            Sound();
            var empty = Plot(n);
            Engine.Run(0.06f);
            Tap((GameObject)empty.gameObject);
            Assert.True(((GameObject)empty.BangChonHoa).activeSelf);
            Assert.Equal(n - 1, ControllerGame.indexdat);
            Application.LoadLevel("SelectDat");
            Engine.Run(0.02f);
        }
    }

    static HdChonDat Tutorial(out Button button, out Collider2D collider)
    {
        Sound();
        var hd = Add<HdChonDat>("HdChonDat");
        Collider(hd);
        hd.NhanVat = Go("NhanVat");
        hd.NhanVat.AddComponent<SkeletonAnimation>();
        hd.khungchat = Go("khungchat");
        hd.textchat = Go("textchat", null, false);
        hd.textchat.AddComponent<SpriteRenderer>();
        hd.oDat = Go("oDat");
        hd.oDat.AddComponent<SpriteRenderer>();
        Collider(hd.oDat.transform, false);
        hd.tayhd = Go("tayhd", null, false);
        hd.textshow = new[] { new Sprite(), new Sprite() };
        hd.canvas = Go("canvas");
        hd.canvas.AddComponent<Canvas>().sortingLayerName = "Canvas";
        button = Add<Button>("BtMoQua");
        collider = Collider(Go("BtNext").transform);
        hd.objclock = new[] { button.gameObject, collider.gameObject };
        return hd;
    }

    [Fact]
    public void PlotTutorialLocksTheSceneRaisesPlotOneAndUnlocksOnTraboxx()
    {
        var hd = Tutorial(out var button, out var collider);
        Engine.Run(0.02f);
        Assert.False(button.enabled);
        Assert.False(collider.enabled);
        Assert.Null(hd.canvas.GetComponent<Canvas>().sortingLayerName);
        Engine.Run(8.2f);
        Assert.Equal(35, hd.oDat.GetComponent<SpriteRenderer>().sortingOrder);
        Assert.True(hd.oDat.GetComponent<Collider2D>().enabled);
        Assert.True(hd.tayhd.activeSelf);
        Assert.False(hd.GetComponent<Collider2D>().enabled);
        Assert.Equal("vuive", hd.NhanVat.GetComponent<SkeletonAnimation>().AnimationName);

        hd.Traboxx();
        Assert.True(button.enabled);
        Assert.True(collider.enabled);

        PlayerPrefs.SetInt("xong", 1);
        var later = Tutorial(out button, out _);
        Engine.Run(0.02f);
        Assert.True(later == null);
        Assert.True(button.enabled);
    }

    [Fact]
    public void TappingEmptyPlotOneEndsTheTutorial()
    {
        var hd = Tutorial(out var button, out _);
        var plot = (CsCtrollerDatChon1)Plot(1);
        plot.hd = hd.gameObject;
        plot.canvas = hd.canvas;
        plot.GetComponent<SpriteRenderer>().sortingOrder = 35;
        Engine.Run(1f);
        Tap(plot);
        Assert.True(button.enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("xong"));
        Assert.Equal("Canvas", hd.canvas.GetComponent<Canvas>().sortingLayerName);
        Assert.Equal(0, plot.GetComponent<SpriteRenderer>().sortingOrder);
        Assert.True(plot.BangChonHoa.activeSelf);
        Engine.Run(0.02f);
        Assert.True(plot.hd == null);
        Tap(plot);
        Assert.Equal(0, ControllerGame.indexdat);
    }

    [Fact]
    public void ACutBedStartsAClockAndRegrowsOnALaterLoad()
    {
        SavePlanted(1);
        var first = Plot(1);
        Engine.Run(0.1f);
        var bed = ((GameObject[])first.Lohoa)[2].GetComponent<CsQuanLiTungLo>();
        Assert.True(PlayerPrefs.GetInt("sttSV1.2time") > 0);
        Assert.InRange(PlayerPrefs.GetInt("sttSV1.2wait"), 10, 19);
        Assert.Equal(3, PlayerPrefs.GetInt("sttSV1.2"));
        Assert.True(bed.transform.GetChild(1).gameObject.activeSelf);
        Assert.False(bed.transform.GetChild(1).GetChild(0).gameObject.activeSelf);

        Application.LoadLevel("SelectDat");
        Engine.Run(0.02f);
        // The clock was started a month ago, so the wait crosses into this month.
        PlayerPrefs.SetInt("sttSV1.2time", (int)(DateTime.Now.AddMonths(-1) - new DateTime(2000, 1, 1)).TotalSeconds);
        var later = Plot(1);
        bed = ((GameObject[])later.Lohoa)[2].GetComponent<CsQuanLiTungLo>();
        bed.sotrangthai = 2;
        Engine.Run(0.1f);
        Assert.Equal(2, PlayerPrefs.GetInt("sttSV1.2"));
        Assert.Equal(0, PlayerPrefs.GetInt("sttSV1.2time"));
        Assert.Equal(0, PlayerPrefs.GetInt("sttSV1.2random"));
        Assert.False(bed.transform.GetChild(0).gameObject.activeSelf);
        Assert.True(bed.transform.GetChild(1).GetChild(0).gameObject.activeInHierarchy);
    }

    [Fact]
    public void GardenPagesShowTheChosenGardenAndSwapBackgrounds()
    {
        Sound();
        ((GameObject)Resources.Load("hoaload")).tag = "hoaload";
        BtNextmanChonDat.tinhman = 1;
        BtNextman.tinhman = 0;
        var pageDat = Add<BtNextmanChonDat>("BtNextmanChonDat");
        var page = Add<BtNextman>("BtNextman");
        foreach (dynamic p in new object[] { pageDat, page })
        {
            Collider((Component)p);
            p.bg1 = Go("bg1");
            p.bg2 = Go("bg2", null, false);
            p.vuon = new[] { Go("vuon0"), Go("vuon1"), Go("vuon2") };
            p.nubShow = 2;
        }
        Engine.Run(0.02f);
        Assert.Equal(new[] { false, true, false }, Array.ConvertAll(pageDat.vuon, v => v.activeSelf));
        Assert.Equal(new[] { true, false, false }, Array.ConvertAll(page.vuon, v => v.activeSelf));

        Tap(pageDat);
        Tap(page);
        Assert.Equal(2, BtNextmanChonDat.tinhman);
        Assert.Equal(2, BtNextman.tinhman);
        Assert.NotNull(GameObject.FindWithTag("hoaload"));
        Engine.Run(0.98f);
        Assert.True(pageDat.bg1.activeSelf);
        Engine.Run(0.04f);
        foreach (dynamic p in new object[] { pageDat, page })
        {
            Assert.True(p.bg2.activeSelf);
            Assert.False(p.bg1.activeSelf);
            Assert.True(((Component)p).GetComponent<Collider2D>().enabled);
        }
    }

    /// <summary>The gift box scene: the open button and the box with three flower buttons, locked unless saved.</summary>
    static (BtMoQua gift, MoHopQua box) GiftBox()
    {
        Sound();
        Coins(450);
        OutOfCoinsBox();
        var gift = Add<BtMoQua>("BtMoQua");
        Collider(gift);
        gift.gameObject.AddComponent<SpriteRenderer>();
        var box = Add<MoHopQua>("MoHopQua");
        box.gameObject.AddComponent<SpriteRenderer>().enabled = false;
        Collider(box, false);
        Go("hopquadong", box.gameObject);
        Go("hopquamo", box.gameObject, false);
        Go("hoa", box.gameObject).AddComponent<SpriteRenderer>();
        Go("phaohoa", box.gameObject, false);
        box.BtMoQua = gift.gameObject;
        box.xongqua = new Sprite();
        box.btMuaHoa = new Button[3];
        box.anhqua = new Sprite[3];
        box.key = new int[4];
        for (int i = 0; i < 3; i++)
        {
            box.btMuaHoa[i] = Add<Button>("hoa" + i);
            box.btMuaHoa[i].enabled = false;
            Go("khoa", box.btMuaHoa[i].gameObject);
            box.anhqua[i] = new Sprite();
        }
        gift.ObjMoQua = box.gameObject;
        Engine.Run(0.04f);
        return (gift, box);
    }

    [Fact]
    public void GiftBoxUnlocksRandomFlowersForTwoHundredCoinsUntilNoneAreLeft()
    {
        PlayerPrefs.SetInt("hoa1", 1);
        var (gift, box) = GiftBox();
        Assert.True(box.btMuaHoa[1].enabled);
        Assert.Equal(0, box.btMuaHoa[1].transform.childCount);

        Tap(gift);
        Assert.Equal(250, PlayerPrefs.GetInt("tongtien"));
        Engine.Run(0.22f);
        var opened = Array.FindAll(box.btMuaHoa, b => b.enabled && b.transform.childCount == 0);
        Assert.Equal(2, opened.Length);
        var first = Array.Find(opened, b => b.name != "hoa1");
        Assert.Equal(1, PlayerPrefs.GetInt(first.name));
        RunUntil(() => !box.gameObject.activeSelf, 6);
        Assert.True(gift.GetComponent<Collider2D>().enabled);

        Tap(gift);
        Engine.Run(0.22f);
        Assert.All(box.btMuaHoa, b => Assert.True(b.enabled && b.transform.childCount == 0));
        Assert.False(gift.GetComponent<Collider2D>().enabled);
        Assert.Same(box.xongqua, gift.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(50, ControllerCoin.CountCoin);

        Application.LoadLevel("SelectDat");
        Engine.Run(0.02f);
        (gift, box) = GiftBox();
        Assert.False(gift.GetComponent<Collider2D>().enabled);
        Assert.Same(box.xongqua, gift.GetComponent<SpriteRenderer>().sprite);
        Tap(gift);
        Assert.Equal(450, PlayerPrefs.GetInt("tongtien"));
        Assert.Null(GameObject.FindWithTag("BoxHetTien"));
    }

    [Fact]
    public void UnderTwoHundredCoinsTheGiftBoxShowsTheOutOfCoinsBox()
    {
        Sound();
        Coins(199);
        OutOfCoinsBox();
        var gift = Add<BtMoQua>("BtMoQua");
        Collider(gift);
        gift.ObjMoQua = Go("MoHopQua", null, false);
        Engine.Run(0.02f);
        Tap(gift);
        Assert.NotNull(GameObject.FindWithTag("BoxHetTien"));
        Assert.Equal(199, ControllerCoin.CountCoin);
        Engine.Run(0.5f);
        Assert.False(gift.ObjMoQua.activeSelf);
    }

    [Fact]
    public void PickingAFlowerHandsItToThePlantingScene()
    {
        Sound();
        var plot = Plot(4);
        var flower = Add<BtChonHoa>("hoa7", (GameObject)plot.BangChonHoa);
        flower.idhoa = 7;
        Engine.Run(0.06f);
        Tap((GameObject)plot.gameObject);
        Assert.True(flower.gameObject.activeInHierarchy);
        flower.Click();
        Assert.Equal(7, ShowhoaChonLamDat.idhoashow);
        Assert.Equal("LamDat", Application.loadedLevelName);
        Assert.Equal(3, ControllerGame.indexdat);
    }
}
