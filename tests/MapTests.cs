/*
 * Builds the map and menu behaviours from fresh objects, advances time with Engine.Run or
 * RunUntil, and taps them. It then checks active flags, sorting layers, saved PlayerPrefs and the
 * loaded level name. Static flags such as HdBanDau.xong, HdLvdau.dcdcdcdc and Khack.dc are set
 * first, because they carry state from one instance to the next. They decide whether a behaviour
 * plays or skips. The local Build functions and the Customer helper rebuild an object after that
 * shared state has changed, so the once-only paths can be checked.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MapTests : GameTest
{
    [Fact]
    public void OpeningTutorialRunsOnceThenRemovesItself()
    {
        Sound();
        // Cleared so the tutorial plays this time; the second Build further down relies on the
        // first run having set it back to true.
        HdBanDau.xong = false;
        // Local factory, called twice so one test sees both the full tutorial and the skip once
        // xong is set.
        HdBanDau Build()
        {
            var hd = Add<HdBanDau>("HdBanDau");
            hd.nam = Go("nam");
            hd.nu = Go("nu");
            hd.khungchat = Go("khungchat");
            hd.btVuon = Go("btVuon");
            hd.btVuon.AddComponent<SpriteRenderer>();
            hd.btVuon.transform.position = new Vector3(1, 2, 0);
            hd.textHd1 = Go("textHd1", null, false);
            hd.textHd1.AddComponent<SpriteRenderer>();
            hd.texthd2 = Go("texthd2", null, false);
            hd.tayhd = Go("tayhd", null, false);
            hd.posNam = Go("posNam").transform;
            hd.posNu = Go("posNu").transform;
            hd.textshow = new Sprite();
            return hd;
        }
        var first = Build();
        // The hand hint tayhd is still hidden at 7.2 s and shown by 7.4 s, which pins its
        // appearance to that 0.2 s window.
        Engine.Run(7.2f);
        Assert.False(first.tayhd.activeSelf);
        Engine.Run(0.2f);
        Assert.True(first.tayhd.activeSelf);
        // Compared to 4 decimal places because the expected z of -3.1 is a float that need not
        // come out exact.
        Assert.Equal(-3.1f, first.btVuon.transform.position.z, 4);
        Assert.Equal("Canvas", first.btVuon.GetComponent<SpriteRenderer>().sortingLayerName);
        Assert.Same(first.textshow, first.textHd1.GetComponent<SpriteRenderer>().sprite);
        Assert.True(HdBanDau.xong);

        var later = Build();
        Engine.Run(0.02f);
        // Unity's overloaded == treats a destroyed object as null, so this checks that the second
        // tutorial removed itself within one frame; Assert.Null would compare the raw reference
        // instead.
        Assert.True(later == null);
    }

    [Fact]
    public void NavigationButtonsLoadTheirScenes()
    {
        Sound();
        var selectMan = Add<BtSelectMan>("BtSelectMan");
        selectMan.gameObject.AddComponent<SpriteRenderer>();
        selectMan.gameObject.AddComponent<Animator>();
        Collider(selectMan);
        selectMan.load = Go("load", null, false);
        selectMan.hd = Go("hd");
        Engine.Run(0.02f);

        Tap(selectMan);
        Tap(selectMan);
        Engine.Run(0.22f);
        Assert.True(selectMan.load.activeSelf);
        Assert.True(selectMan.hd == null);
        // The scene change is pinned between 2.18 s and 2.22 s after the taps (0.22 + 1.96, then +
        // 0.04); loadedLevelName stays null until then.
        Engine.Run(1.96f);
        Assert.Null(Application.loadedLevelName);
        Engine.Run(0.04f);
        Assert.Equal("SelectDat", Application.loadedLevelName);

        Sound();
        var home = Add<BtHomeSelect>("BtHomeSelect");
        Collider(home);
        Engine.Run(0.02f);
        Tap(home);
        RunUntil(() => Application.loadedLevelName == "Home", 0.4f);

        // Reset so the one-frame run below shows that BtBackSelectDat sets the flag itself.
        HdLvdau.dcdcdcdc = false;
        var back = Add<BtBackSelectDat>("BtBackSelectDat");
        back.gameObject.AddComponent<AudioSource>();
        Engine.Run(0.02f);
        Assert.True(HdLvdau.dcdcdcdc);
        // Called directly instead of through Tap, since this button is given no collider.
        back.Click();
        RunUntil(() => Application.loadedLevelName == "Select", 0.3f);
    }

    [Fact]
    public void FirstLevelHintShowsUntilTappedOnce()
    {
        HdLvdau.dcdcdcdc = true;
        HdLvdau Build()
        {
            var hint = Add<HdLvdau>("HdLvdau");
            hint.hdbam = Go("hdbam", null, false);
            hint.khoibep = Go("khoibep");
            hint.khoibep.AddComponent<ParticleSystemRenderer>();
            var raised = Go("raised");
            raised.AddComponent<SpriteRenderer>();
            hint.cacvatnoilen = new[] { raised };
            return hint;
        }
        var first = Build();
        Engine.Run(0.02f);
        Assert.True(first.hdbam.activeSelf);
        Assert.Equal("Canvas", first.khoibep.GetComponent<ParticleSystemRenderer>().sortingLayerName);
        Assert.Equal("Canvas", first.cacvatnoilen[0].GetComponent<SpriteRenderer>().sortingLayerName);
        Assert.Equal(-3.1f, first.transform.position.z);

        // One tap hides hdbam and stores lv1 = 1; the instance built afterwards keeps hdbam
        // hidden.
        Tap(first);
        Assert.False(first.hdbam.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("lv1"));

        var later = Build();
        Engine.Run(0.02f);
        Assert.False(later.hdbam.activeSelf);
    }

    [Fact]
    public void CustomerUnlocksWhenAllThreeFlagsAreSaved()
    {
        var crack = Add<ControllerCrackLv>("ControllerCrackLv");
        // Seven level objects, each with collider and animator switched off, so any that end up
        // enabled were turned on by the controller.
        crack.Lv = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            crack.Lv[i] = Go("Lv" + i);
            Collider(crack.Lv[i].transform, false);
            crack.Lv[i].AddComponent<Animator>().enabled = false;
        }
        crack.dkkhoa = new int[16];
        crack.tenkey = new string[16];
        for (int i = 0; i < 16; i++) crack.tenkey[i] = "key" + i;
        // Saves keys 0, 1, 2, 4 and 5 and leaves 3 and 6 to 15 unset; after one frame only Lv[0]
        // is expected to be enabled.
        foreach (var k in new[] { 0, 1, 4, 2, 5 }) PlayerPrefs.SetInt("key" + k, 1);
        Engine.Run(0.02f);

        Assert.True(crack.Lv[0].GetComponent<Collider2D>().enabled);
        Assert.True(crack.Lv[0].GetComponent<Animator>().enabled);
        for (int i = 1; i < 7; i++)
        {
            Assert.False(crack.Lv[i].GetComponent<Collider2D>().enabled);
            Assert.False(crack.Lv[i].GetComponent<Animator>().enabled);
        }
    }

    Khack Customer(int id)
    {
        var customer = Add<Khack>("Khack" + id);
        customer.gameObject.AddComponent<Animator>();
        Collider(customer);
        customer.idkhackbt = id;
        customer.cachoacan = new[] { 3, 7, 12 };
        customer.idhoatick = new[] { 3, 7, 12 };
        customer.tiensosanh = 100;
        customer.tick = Go("tick" + id);
        // The tick starts at scale zero, so a later x scale of 1 shows the celebration ran.
        customer.tick.transform.localScale = new Vector3(0, 0, 0);
        customer.posshoaNo = Go("pos").transform;
        return customer;
    }

    [Fact]
    public void ChoosingACustomerStoresTheOrderAndLoadsBanHoa()
    {
        Sound();
        var customer = Customer(2);
        Engine.Run(0.02f);
        Tap(customer);
        Assert.Equal(new[] { 3, 7, 12 }, new[] { NhanVatMuaHoa.hoashowban0, NhanVatMuaHoa.hoashowban1, NhanVatMuaHoa.hoashowban2 });
        Assert.Equal(new[] { 3, 7, 12 }, new[] { NhanVatMuaHoa.idsocong0, NhanVatMuaHoa.idsocong1, NhanVatMuaHoa.idsocong2 });
        Assert.Equal(2, NhanVatMuaHoa.idkhack);
        // For tiensosanh 100 the reward is only checked to lie between 80 and 119.
        Assert.InRange(DaiLogKetQua.soxudccong, 80, 119);
        RunUntil(() => Application.loadedLevelName == "BanHoa", 0.7f);
    }

    [Fact]
    public void AfterAPerfectOrderOnlyThatCustomerCelebratesOnce()
    {
        Sound();
        ((GameObject)Resources.Load("PhaoNo")).tag = "PhaoNo";
        // nbSoSanh 2 points at customer 2; customer 1 is built too, to show it stays untouched.
        Khack.dc = true;
        Khack.nbSoSanh = 2;
        var other = Customer(1);
        var chosen = Customer(2);
        Engine.Run(1.1f);
        Assert.Equal(1f, chosen.tick.transform.localScale.x);
        Assert.Equal(0f, other.tick.transform.localScale.x);
        Assert.NotNull(GameObject.FindWithTag("PhaoNo"));
        // dc is consumed, so after the reload the rebuilt customer 2 gets no tick and no
        // fireworks.
        Assert.False(Khack.dc);

        Application.LoadLevel("Select");
        Engine.Run(0.02f);
        var again = Customer(2);
        Engine.Run(1.1f);
        Assert.Equal(0f, again.tick.transform.localScale.x);
        Assert.Null(GameObject.FindWithTag("PhaoNo"));
    }

    [Fact]
    public void TheXClosesTheOutOfCoinsBoxItBelongsTo()
    {
        Coins(50);
        var asset = OutOfCoinsBox();
        var gift = Add<BtMoQua>("BtMoQua");
        Collider(gift);
        Engine.Run(0.02f);

        Tap(gift);
        var box = GameObject.FindWithTag("BoxHetTien");
        Assert.Equal(-3f, box.transform.position.z);
        Engine.Run(0.52f);
        Assert.Equal(1f, box.transform.GetChild(0).transform.localScale.x);
        // Child 1 is tapped; 0.22 s later the box instance is gone while the loaded asset
        // survives, so only the scene copy was destroyed.
        Tap(box.transform.GetChild(1));
        Engine.Run(0.22f);
        Assert.True(box == null);
        Assert.False(asset == null);
    }
}
