/*
 * Drives six farming stages through both ways each one offers: using the free tool by drag or tap,
 * or buying an animal or machine that does the job with fewer steps. Builders such as Ship, Buy,
 * Tool, SoilBox, ManureBox, RakeBox, Dig, PlantStage and WaterStage wire fresh objects, set the
 * coin balance and create the out-of-coins box that a failed purchase is expected to show.
 * Progress is driven by counting Stay calls, taps or drag messages and by advancing Engine.Run.
 * The asserted counts and times pin the exact step or moment at which each stage completes.
 * dynamic is used where different box types are filled through the same field names.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlantingTests : GameTest
{
    /// <summary>
    /// The fill starts at 0, so every fillAmount assertion measures only progress made during the
    /// test.
    /// </summary>
    static Image Bar() { var bar = Add<Image>("thanhtime"); bar.fillAmount = 0; return bar; }

    /// <summary>
    /// Builds the skip button with the hint strings hd1 and hd2; tests read textHdShow back to tell
    /// which hint is on screen.
    /// </summary>
    static BtShip Ship(int coins)
    {
        Sound();
        Coins(coins);
        OutOfCoinsBox();
        var ship = Add<BtShip>("BtShip");
        Collider(ship);
        ship.thanhtime = Bar();
        ship.backchuyen = Go("backchuyen");
        ship.vat1 = Go("vat1");
        ship.vat2 = Go("vat2", null, false);
        ship.khungchat = Go("khungchat", null, false);
        (ship.textHd1, ship.textHd2) = ("hd1", "hd2");
        ship.textHdShow = Add<Text>("textHdShow");
        return ship;
    }

    /// <summary>A buy button (BtMuaGa and its twins) with the collider and pulse it locks.</summary>
    static T Buy<T>() where T : MonoBehaviour, new()
    {
        var buy = Add<T>(typeof(T).Name);
        Collider(buy);
        buy.gameObject.AddComponent<Animator>();
        return buy;
    }

    /// <summary>A dragged tool: child 0 its effect, child 1 the trigger box the stage counts.</summary>
    static T Tool<T>(string name, string box = "BoxBatCay", bool active = true) where T : MonoBehaviour, new()
    {
        var tool = Add<T>(name);
        tool.gameObject.SetActive(active);
        Go("effect", tool.gameObject, false).AddComponent<ParticleSystem>();
        Collider(Go(box, tool.gameObject).transform);
        Collider(tool);
        tool.gameObject.AddComponent<AudioSource>().enabled = false;
        tool.gameObject.AddComponent<Animator>();
        tool.gameObject.AddComponent<SkeletonAnimation>();
        return tool;
    }

    static GameObject Trigger(Component tool) => tool.transform.GetChild(1).gameObject;

    /// <summary>
    /// Starting a free tool must lock the matching buy button: collider and animator off, on false,
    /// and the animal it would sell destroyed.
    /// </summary>
    static void AssertLocked(MonoBehaviour buy, GameObject twin)
    {
        // One frame first, because Unity applies Destroy at the end of the frame, so twin is only
        // reported null afterwards.
        Engine.Run(0.02f);
        Assert.False(buy.GetComponent<Collider2D>().enabled);
        Assert.False(buy.GetComponent<Animator>().enabled);
        // Read through dynamic so one helper serves every buy-button type.
        Assert.False((bool)((dynamic)buy).on);
        Assert.True(twin == null);
    }

    /// <summary>
    /// Every caller starts with 20 coins, so 5 left means a purchase costs 15; it also switches the
    /// hint to hd2, activates the animal and destroys the free tool on the next frame.
    /// </summary>
    static void AssertBought(BtShip ship, GameObject animal, GameObject tool)
    {
        Assert.Equal(5, PlayerPrefs.GetInt("tongtien"));
        Assert.Equal("hd2", ship.textHdShow.text);
        Assert.True(animal.activeSelf);
        Engine.Run(0.02f);
        Assert.True(tool == null);
    }

    /// <summary>
    /// Soil box for the shovel and chicken: cucdatroi is its child 0, which is expected to be
    /// switched off on completion, and xeng is the tool whose trigger it counts.
    /// </summary>
    static BoxCay SoilBox(GameObject tool)
    {
        var box = Add<BoxCay>("BoxCay");
        Go("cucdatroi", box.gameObject);
        Collider(box);
        box.gameObject.AddComponent<ParticleSystem>().loop = true;
        box.chuyenman1 = Go("chuyenman1", null, false);
        box.xeng = tool;
        box.ObjDoPhan = Go("ObjDoPhan", null, false);
        box.odat2 = Go("odat2");
        box.odat2.AddComponent<SpriteRenderer>();
        box.ObjCha = Go("ObjCha");
        box.cha = Go("cha");
        box.poseffectxong = Go("poseffectxong");
        box.thanhdo = Bar();
        box.maudat2 = new Sprite();
        return box;
    }

    [Fact]
    public void TheShovelTurnsTheSoilAndLocksTheChickenPurchase()
    {
        Ship(40);
        var buy = Buy<BtMuaGa>();
        var shovel = Tool<KeoXengDao>("Xeng");
        // Collider disabled up front, so the check at 0.82 s proves the shovel's intro re-enabled
        // it.
        shovel.GetComponent<Collider2D>().enabled = false;
        shovel.posXeng = Go("posXeng").transform;
        // After 0.82 s the shovel is expected to sit at posXeng's y of -1.
        shovel.posXeng.position = new Vector3(1, -1, 0);
        (buy.Xeng, buy.Ga) = (shovel.gameObject, Go("Ga", null, false));
        var box = SoilBox(shovel.gameObject);
        Engine.Run(0.82f);
        Assert.Equal(-1f, shovel.transform.position.y);
        Assert.True(shovel.GetComponent<Collider2D>().enabled);

        Drag(shovel, new Vector3(3, 0, 0), false);
        Assert.Equal(3f, shovel.transform.position.x);
        Assert.True(shovel.GetComponent<AudioSource>().enabled);
        AssertLocked(buy, buy.Ga);

        // Completion is pinned at exactly 170 Stay calls: after 169 the bar is below full with 33
        // children under cha, and the 170th fills it and adds the 34th.
        Stay(box, Trigger(shovel), 169);
        Assert.True(box.thanhdo.fillAmount < 1);
        Assert.Equal(33, box.cha.transform.childCount);
        Stay(box, Trigger(shovel), 1);
        Assert.Equal(1f, box.thanhdo.fillAmount);
        Assert.Equal(34, box.cha.transform.childCount);
        // On completion the shovel, its sound and the box collider all switch off.
        Assert.False(shovel.GetComponent<Collider2D>().enabled);
        Assert.False(shovel.GetComponent<AudioSource>().enabled);
        Assert.False(box.GetComponent<Collider2D>().enabled);
        Assert.False(box.transform.GetChild(0).gameObject.activeSelf);
        // chuyenman1 shows by 2 s; ObjDoPhan only after a further 1 s, when the bar is reset, the
        // new soil sprite applied and cha destroyed.
        Engine.Run(2f);
        Assert.True(box.chuyenman1.activeSelf);
        Assert.False(box.ObjDoPhan.activeSelf);
        Engine.Run(1f);
        Assert.True(box.ObjDoPhan.activeSelf);
        Assert.Same(box.maudat2, box.odat2.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(0f, box.thanhdo.fillAmount);
        Assert.True(box.cha == null);
    }

    [Fact]
    public void TheBoughtChickenTurnsTheSoil()
    {
        var ship = Ship(20);
        var buy = Buy<BtMuaGa>();
        var chicken = Tool<KeoConGa>("Ga", active: false);
        (buy.Xeng, buy.Ga) = (Go("Xeng"), chicken.gameObject);
        var box = SoilBox(chicken.gameObject);
        Engine.Run(0.02f);
        // CountCoin lowered to 14, below the 15-coin price, so the first tap must open the
        // out-of-coins box and leave the chicken inactive; at 20 the second tap succeeds.
        ControllerCoin.CountCoin = 14;
        Tap(buy);
        Assert.NotNull(GameObject.FindWithTag("BoxHetTien"));
        Assert.False(chicken.gameObject.activeSelf);
        ControllerCoin.CountCoin = 20;
        Tap(buy);
        AssertBought(ship, chicken.gameObject, buy.Xeng);
        Assert.False(buy.on);

        Drag(chicken, new Vector3(2, 2, 0), false);
        Assert.Equal("boidat", chicken.GetComponent<SkeletonAnimation>().AnimationName);
        Assert.Equal(2f, chicken.transform.position.x);
        // Releasing the drag switches the animation from boidat to boidat2.
        chicken.gameObject.SendMessage("OnMouseUp");
        Assert.Equal("boidat2", chicken.GetComponent<SkeletonAnimation>().AnimationName);
        // Set back to boidat so the switch to boidat2 after 170 Stay calls shows that completion
        // sets it again.
        chicken.GetComponent<SkeletonAnimation>().AnimationName = "boidat";
        Stay(box, Trigger(chicken), 170);
        Assert.Equal("boidat2", chicken.GetComponent<SkeletonAnimation>().AnimationName);
        Assert.False(chicken.GetComponent<Collider2D>().enabled);
        Engine.Run(3f);
        Assert.True(box.ObjDoPhan.activeSelf);
    }

    /// <summary>
    /// Fields are assigned by name at run time, so the same builder fills BoxsinhShit and
    /// BoxsinhShitNgua; a misspelt field only fails when the test runs, with a binder exception.
    /// </summary>
    static dynamic ManureBox<T>(GameObject tool) where T : MonoBehaviour, new()
    {
        dynamic box = Add<T>(typeof(T).Name);
        box.thanhdo = Bar();
        box.backchuyen = Go("backchuyen");
        box.xoshitt = tool;
        box.ObjSanDat = Go("ObjSanDat", null, false);
        box.odat = Go("odat");
        // Cast so that .transform binds statically rather than through dynamic.
        Collider(((GameObject)box.odat).transform);
        box.xongdatt = Go("xongdatt", null, false);
        box.chashit = Go("chashit");
        box.posEffectxong = Go("posEffectxong");
        return box;
    }

    [Fact]
    public void TheBucketFertilisesAndLocksTheHorsePurchase()
    {
        Ship(40);
        var buy = Buy<BtMuaNgua>();
        var bucket = Tool<KeoXoShit>("XoShit");
        (buy.xo, buy.ngua) = (bucket.gameObject, Go("Ngua", null, false));
        var box = ManureBox<BoxsinhShit>(bucket.gameObject);
        box.objDoShit = Go("objDoShit");
        Engine.Run(0.02f);
        Assert.False(box.backchuyen.activeSelf);

        Drag(bucket, new Vector3(1, 1, 0), false);
        AssertLocked(buy, buy.ngua);
        // After 0.3 s of dragging the bucket is expected to be tilted to 36 degrees, with its
        // effect child active.
        Engine.Run(0.3f);
        Assert.Equal(36f, bucket.transform.eulerAngles.z);
        Assert.True(bucket.transform.GetChild(0).gameObject.activeSelf);
        // Releasing turns the collider off; it is back on, and keo true, 0.3 s later.
        bucket.gameObject.SendMessage("OnMouseUp");
        Assert.False(bucket.GetComponent<Collider2D>().enabled);
        Engine.Run(0.3f);
        Assert.True(bucket.keo);
        Assert.True(bucket.GetComponent<Collider2D>().enabled);

        // The bucket needs 255 Stay calls: 254 leave xongdatt hidden, and the 255th completes the
        // stage.
        Stay((Component)box, Trigger(bucket), 254);
        Assert.False(box.xongdatt.activeSelf);
        Stay((Component)box, Trigger(bucket), 1);
        Assert.True(box.xongdatt.activeSelf);
        Assert.True(box.backchuyen.activeSelf);
        Assert.False(box.odat.GetComponent<Collider2D>().enabled);
        Assert.False(bucket.keo);
        // Completion stops the effect from looping; 1 s later the bucket's collider is removed
        // altogether.
        Assert.False(bucket.transform.GetChild(0).GetComponent<ParticleSystem>().loop);
        Engine.Run(1f);
        Assert.Null(bucket.GetComponent<Collider2D>());
        Assert.True(box.ObjSanDat.activeSelf);
        Assert.Equal(0f, box.thanhdo.fillAmount);
        Assert.True(box.objDoShit == null);
    }

    [Fact]
    public void TheBoughtHorseFertilises()
    {
        var ship = Ship(20);
        var buy = Buy<BtMuaNgua>();
        var horse = Tool<KeoConNgua>("Ngua", active: false);
        // The horse counts through its child 1 trigger, which stays inactive until the drag
        // starts.
        horse.boxsinhphanngua = Trigger(horse);
        horse.boxsinhphanngua.SetActive(false);
        (buy.xo, buy.ngua) = (Go("XoShit"), horse.gameObject);
        var box = ManureBox<BoxsinhShitNgua>(horse.gameObject);
        box.objDoshit = Go("objDoshit");
        Engine.Run(0.02f);
        Tap(buy);
        AssertBought(ship, horse.gameObject, buy.xo);

        Drag(horse, new Vector3(1, 1, 0), false);
        Assert.Equal("bonphan", horse.GetComponent<SkeletonAnimation>().AnimationName);
        Assert.True(horse.boxsinhphanngua.activeSelf);
        // The horse completes after 170 Stay calls, fewer than the bucket's 255.
        Stay((Component)box, horse.boxsinhphanngua, 169);
        Assert.False(box.xongdatt.activeSelf);
        Stay((Component)box, horse.boxsinhphanngua, 1);
        Assert.True(box.xongdatt.activeSelf);
        Assert.False(horse.keo);
        Assert.Equal("dungim", horse.GetComponent<SkeletonAnimation>().AnimationName);
        Engine.Run(1f);
        Assert.True(box.ObjSanDat.activeSelf);
        Assert.True(box.objDoshit == null);
    }

    /// <summary>
    /// Shared builder for the rake and buffalo boxes; the soil is returned through out so tests can
    /// pass it to Stay, and it starts at alpha 0 so raking can be seen fading it in.
    /// </summary>
    static dynamic RakeBox<T>(GameObject tool, out GameObject soil) where T : MonoBehaviour, new()
    {
        dynamic box = Add<T>(typeof(T).Name);
        box.chaphann = Go("chaphann");
        box.posEffect = Go("posEffect");
        box.backchuyen = Go("backchuyen");
        box.buocdaoho = Go("buocdaoho", null, false);
        box.ObjSandat = Go("ObjSandat");
        box.thanhtime = Bar();
        soil = Go("xongdat");
        soil.AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        Collider(soil.transform);
        return box;
    }

    static void AssertRaked(dynamic box, GameObject soil)
    {
        Assert.True(box.backchuyen.activeSelf);
        // Checked with >= because the fade may overshoot 1.
        Assert.True(soil.GetComponent<SpriteRenderer>().color.a >= 1);
        // 1 s after completion the soil collider, chaphann and ObjSandat are expected gone,
        // buocdaoho shown and the bar reset.
        Engine.Run(1f);
        Assert.Null(soil.GetComponent<Collider2D>());
        Assert.True(box.chaphann == null);
        Assert.True(box.ObjSandat == null);
        Assert.True(box.buocdaoho.activeSelf);
        Assert.Equal(0f, box.thanhtime.fillAmount);
    }

    [Fact]
    public void TheRakeFadesTheSoilInAndLocksTheBuffaloPurchase()
    {
        Ship(40);
        var buy = Buy<BtMuaTrau>();
        var rake = Tool<KeoCaoDat>("CaoDat");
        (buy.CaoDat, buy.Trau) = (rake.gameObject, Go("Trau", null, false));
        var box = RakeBox<BoxCaoDat>(rake.gameObject, out var soil);
        box.caicaodat = rake.gameObject;
        Engine.Run(0.02f);

        Drag(rake, new Vector3(0, 1, 0), false);
        Assert.True(rake.keo);
        AssertLocked(buy, buy.Trau);
        // The rake completes on exactly the 334th Stay call; after 333 the bar is short and
        // backchuyen still hidden.
        Stay((Component)box, soil, 333);
        Assert.True(box.thanhtime.fillAmount < 1);
        Assert.False(box.backchuyen.activeSelf);
        Stay((Component)box, soil, 1);
        Assert.False(rake.keo);
        Assert.False(rake.GetComponent<Animator>().enabled);
        AssertRaked(box, soil);
        Assert.Null(rake.GetComponent<Collider2D>());
    }

    [Fact]
    public void TheBoughtBuffaloRakes()
    {
        var ship = Ship(20);
        var buy = Buy<BtMuaTrau>();
        var buffalo = Tool<KeoTrauSan>("Trau", active: false);
        (buy.CaoDat, buy.Trau) = (Go("CaoDat"), buffalo.gameObject);
        var box = RakeBox<BoxCayCuaTrau>(buffalo.gameObject, out var soil);
        box.ConTrauDat = buffalo.gameObject;
        Engine.Run(0.02f);
        Tap(buy);
        AssertBought(ship, buffalo.gameObject, buy.CaoDat);

        Drag(buffalo, new Vector3(0, 1, 0), false);
        Assert.Equal("cay", buffalo.GetComponent<SkeletonAnimation>().AnimationName);
        // The buffalo is given all 334 steps in one call and must end with the stand animation and
        // its collider off.
        Stay((Component)box, soil, 334);
        Assert.False(buffalo.keo);
        Assert.False(buffalo.GetComponent<Collider2D>().enabled);
        Assert.Equal("dungim", buffalo.GetComponent<SkeletonAnimation>().AnimationName);
        AssertRaked(box, soil);
    }

    [Fact]
    public void SkippingAStageCostsTwentyCoins()
    {
        var ship = Ship(40);
        // ShipDoPhan sits on the same object as the skip button.
        var doPhan = ship.gameObject.AddComponent<ShipDoPhan>();
        doPhan.chacutt = Go("chacutt");
        doPhan.boxbatcay = Go("boxbatcay");
        Collider(doPhan.boxbatcay.transform);
        doPhan.datcaoxong = Go("xongdat");
        doPhan.datcaoxong.AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        Collider(doPhan.datcaoxong.transform);
        var fix = Add<FixSanDat>("FixSanDat");
        fix.nendat = Go("nendat");
        Collider(fix.nendat.transform);
        fix.nencao = Go("nencao", null, false);
        Engine.Run(0.02f);
        // After one frame FixSanDat has turned off nendat's collider and shown nencao.
        Assert.False(fix.nendat.GetComponent<Collider2D>().enabled);
        Assert.True(fix.nencao.activeSelf);
        Assert.False(ship.backchuyen.activeSelf);
        Assert.Equal("hd1", ship.textHdShow.text);
        Assert.True(ship.khungchat.activeSelf);
        // The hint frame is visible at first and gone within 5 s; Hdngchoi(1) then selects the
        // second hint.
        Engine.Run(5f);
        Assert.False(ship.khungchat.activeSelf);
        ship.Hdngchoi(1);
        Assert.Equal("hd2", ship.textHdShow.text);

        // The first tap charges 20 of the 40 coins, clears the hint text to null and hides the
        // frame.
        Tap(ship);
        Assert.Null(ship.textHdShow.text);
        Assert.False(ship.khungchat.activeSelf);
        Assert.Equal(20, PlayerPrefs.GetInt("tongtien"));
        // A second tap must not charge again, so CountCoin stays at 20.
        Tap(ship);
        Assert.Equal(20, ControllerCoin.CountCoin);
        Engine.Run(0.3f);
        Assert.True(ship.backchuyen.activeSelf);
        Assert.True(ship.vat1 != null);
        // By 1.32 s after the taps vat2 shows and vat1 and chacutt are destroyed; the tool box is
        // disabled and the raked soil fully shown.
        Engine.Run(1.02f);
        Assert.True(ship.vat2.activeSelf);
        Assert.True(ship.vat1 == null);
        Assert.True(doPhan.chacutt == null);
        Assert.False(doPhan.boxbatcay.GetComponent<Collider2D>().enabled);
        Assert.Equal(1f, doPhan.datcaoxong.GetComponent<SpriteRenderer>().color.a);

        // Reloading clears the scene before the poor case, where 19 coins, one below the price,
        // open the out-of-coins box, leave the balance unchanged and keep the button tappable.
        Application.LoadLevel("LamDat");
        Engine.Run(0.02f);
        var poor = Ship(19);
        Engine.Run(0.02f);
        Tap(poor);
        Assert.NotNull(GameObject.FindWithTag("BoxHetTien"));
        Assert.Equal(19, ControllerCoin.CountCoin);
        Assert.True(poor.GetComponent<Collider2D>().enabled);
    }

    /// <summary>
    /// Digging controller with five soil pieces, each with a target at x = i, y 5, and a dog-buy
    /// button wired to the same shovel and dog.
    /// </summary>
    static ControllerDaoHo Dig()
    {
        var dig = Add<ControllerDaoHo>("ControllerDaoHo");
        Collider(dig);
        dig.backChuyen = Go("backChuyen");
        dig.xeng = Go("xeng");
        dig.xeng.AddComponent<Animator>();
        dig.effect = Go("effect");
        dig.buoctrongcay = Go("buoctrongcay", null, false);
        dig.conchoDao = Go("cho", null, false);
        dig.conchoDao.AddComponent<SkeletonAnimation>();
        dig.conchoDao.AddComponent<AudioSource>();
        var buy = Buy<MuaChoDaoHo>();
        (buy.xengg, buy.cho) = (dig.xeng, dig.conchoDao);
        dig.btnMuaCho = buy.gameObject;
        dig.datbay = new GameObject[5];
        dig.targetdat = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            dig.datbay[i] = Go("datbay" + i);
            dig.targetdat[i] = Go("targetdat" + i);
            dig.targetdat[i].transform.position = new Vector3(i, 5, 0);
        }
        dig.posTrungGian = Go("posTrungGian").transform;
        dig.poseffectxong = Go("poseffectxong").transform;
        dig.thanhtiem = Bar();
        return dig;
    }

    [Fact]
    public void FourShovelTapsDigTheHole()
    {
        Ship(40);
        var dig = Dig();
        Engine.Run(0.02f);
        Assert.False(dig.backChuyen.activeSelf);
        // Each of the first three taps disables the controller's collider for about 0.86 s.
        for (int tap = 1; tap <= 3; tap++)
        {
            Tap(dig);
            Assert.False(dig.GetComponent<Collider2D>().enabled);
            Engine.Run(0.86f);
            Assert.True(dig.GetComponent<Collider2D>().enabled);
        }
        Assert.False(dig.btnMuaCho.GetComponent<Collider2D>().enabled);
        // Each shovel tap adds 0.25: three taps give 0.75, and piece 3 has reached its target x of
        // 3.
        Assert.Equal(0.75f, dig.thanhtiem.fillAmount);
        Assert.Equal(3f, dig.datbay[3].transform.position.x);
        Tap(dig);
        Assert.Equal(1f, dig.thanhtiem.fillAmount);
        // After the fourth tap backChuyen shows by 3.1 s and buoctrongcay by 3.2 s, when the bar
        // is reset and the controller destroyed.
        Engine.Run(3.1f);
        Assert.False(dig.buoctrongcay.activeSelf);
        Assert.True(dig.backChuyen.activeSelf);
        Engine.Run(0.1f);
        Assert.True(dig.buoctrongcay.activeSelf);
        Assert.Equal(0f, dig.thanhtiem.fillAmount);
        Assert.True(dig == null);
    }

    [Fact]
    public void TheBoughtDogDigsTheHoleInTwoTaps()
    {
        Ship(20);
        var dig = Dig();
        var buy = dig.btnMuaCho.GetComponent<MuaChoDaoHo>();
        Engine.Run(0.02f);
        Tap(buy);
        Assert.Equal(5, PlayerPrefs.GetInt("tongtien"));
        Assert.True(dig.conchoDao.activeSelf);
        Assert.True(dig.trangthai);
        // With 5 coins left, a second purchase is below the 15-coin price, so the out-of-coins box
        // opens and the balance is kept.
        Tap(buy);
        Assert.NotNull(GameObject.FindWithTag("BoxHetTien"));
        Assert.Equal(5, ControllerCoin.CountCoin);

        Tap(dig);
        // With the dog each tap adds 0.5, so two taps fill the bar.
        Assert.Equal(0.5f, dig.thanhtiem.fillAmount);
        Assert.Equal("dao", dig.conchoDao.GetComponent<SkeletonAnimation>().AnimationName);
        // The dig animation returns to the stand animation within 1.46 s; by then piece 2 has
        // reached its target x of 2.
        Engine.Run(1.46f);
        Assert.Equal("dungim", dig.conchoDao.GetComponent<SkeletonAnimation>().AnimationName);
        Assert.Equal(2f, dig.datbay[2].transform.position.x);
        Tap(dig);
        Assert.Equal(1f, dig.thanhtiem.fillAmount);
        // About 3.8 s after the second tap the planting step is shown, the last piece sits at x 4
        // and the controller is gone.
        Engine.Run(3.8f);
        Assert.True(dig.buoctrongcay.activeSelf);
        Assert.Equal(4f, dig.datbay[4].transform.position.x);
        Assert.True(dig == null);
    }

    /// <summary>The planting stage: the seedling, the hole, and the filling tool and chicken button it reveals.</summary>
    static (keoCayGiog seedling, GameObject hole, CayCaoTrongCay tool, BtMuaGa2 buy, ConGaLapDat chicken) PlantStage(int coins)
    {
        // Every stage object is parented under this one, which is also the stage that tool and
        // chicken later hand off from.
        var stage = Go("buoctrongcay");
        var seedling = Add<keoCayGiog>("CayGiong", stage);
        Go("caydctrong", seedling.gameObject).AddComponent<SpriteRenderer>();
        Collider(seedling);
        seedling.gameObject.AddComponent<Animator>();
        seedling.caytrongho = Go("caytrongho", stage, false);
        var hole = Go("HoDat", stage);
        Collider(hole.transform);

        var tool = Add<CayCaoTrongCay>("caicaodat", stage);
        // The filling tool, its buy button and the chicken start inactive; the tests expect
        // planting the seedling to reveal the tool and the button.
        tool.gameObject.SetActive(false);
        Collider(tool);
        tool.gameObject.AddComponent<SpriteRenderer>();
        tool.postarGetCayCao = Go("postarGetCayCao").transform;
        tool.posEffectThanhTime = Go("posEffectThanhTime").transform;
        tool.datngoai = new GameObject[4];
        tool.posdatlap = new Transform[4];
        for (int i = 0; i < 4; i++) (tool.datngoai[i], tool.posdatlap[i]) = (Go("dat" + i), Go("posdat" + i).transform);
        tool.effectdao = Go("effectdao");
        tool.backchuyen = Go("backchuyen");
        tool.buoctuoi = Go("buoctuoi", null, false);
        tool.buoctrongcay = stage;
        tool.thanhtime = Bar();
        tool.khungchat = Go("khungchat", null, false);
        tool.textHdShow = Add<Text>("textHdShow");
        tool.textHd = "lap dat";

        var buy = Add<BtMuaGa2>("BtMuaGa2", stage);
        buy.gameObject.SetActive(false);
        Collider(buy);
        buy.gameObject.AddComponent<Animator>();
        var chicken = Add<ConGaLapDat>("Ga", stage);
        chicken.gameObject.SetActive(false);
        Go("effectDao", chicken.gameObject, false);
        Collider(chicken);
        chicken.gameObject.AddComponent<AudioSource>();
        chicken.gameObject.AddComponent<SkeletonAnimation>();
        chicken.dat = new[] { Go("dat0"), Go("dat1"), Go("dat2") };
        chicken.posdat = new[] { Go("p0").transform, Go("p1").transform, Go("p2").transform };
        chicken.ObjTrongCay = stage;
        chicken.ObjTuoiCay = tool.buoctuoi;
        chicken.backchuyen = tool.backchuyen;
        chicken.thanhtime = tool.thanhtime;
        chicken.poseffecttime = Go("poseffecttime").transform;
        (buy.CaoDat, buy.Ga) = (tool.gameObject, chicken.gameObject);
        (seedling.caicaodat, seedling.btGa2) = (tool.gameObject, buy.gameObject);

        // Coins are set only after the stage is built.
        Ship(coins);
        Engine.Run(0.02f);
        Drag(seedling, new Vector3(0, -1, 0));
        // The hole's collider is handed to the trigger handler through SendMessage, so planting
        // happens without a physics step.
        seedling.gameObject.SendMessage("OnTriggerEnter2D", hole.GetComponent<Collider2D>());
        return (seedling, hole, tool, buy, chicken);
    }

    [Fact]
    public void TheSeedlingIsPlantedAndThreeTapsFillTheHole()
    {
        var (seedling, hole, tool, buy, chicken) = PlantStage(40);
        Assert.False(hole.GetComponent<Collider2D>().enabled);
        Assert.True(seedling.caytrongho.activeSelf);
        Assert.False(seedling.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled);
        // The tool and the chicken button appear by 0.5 s; by 1.02 s the seedling is destroyed and
        // the tool's hint shows.
        Engine.Run(0.5f);
        Assert.True(tool.gameObject.activeSelf);
        Assert.True(buy.gameObject.activeSelf);
        Engine.Run(0.52f);
        Assert.True(seedling == null);
        Assert.Equal("lap dat", tool.textHdShow.text);
        Assert.False(tool.backchuyen.activeSelf);

        // Two taps, each followed by 1.92 s, leave the bar at 2/3, checked to 5 decimals; the
        // third tap fills it.
        for (int tap = 1; tap <= 2; tap++)
        {
            Tap(tool);
            Engine.Run(1.92f);
        }
        AssertLocked(buy, chicken.gameObject);
        Assert.True(tool.GetComponent<Collider2D>().enabled);
        Assert.Equal(2f / 3f, tool.thanhtime.fillAmount, 5);
        Tap(tool);
        Engine.Run(1.12f);
        Assert.Equal(1f, tool.thanhtime.fillAmount);
        Assert.False(tool.GetComponent<Collider2D>().enabled);
        // backchuyen shows 2 s after the bar fills, and the watering step 1 s later, when the tool
        // is destroyed.
        Engine.Run(2f);
        Assert.True(tool.backchuyen.activeSelf);
        Engine.Run(1f);
        Assert.True(tool.buoctuoi.activeSelf);
        Assert.True(tool == null);
    }

    [Fact]
    public void TheBoughtChickenFillsTheHoleInTwoTaps()
    {
        var (_, _, tool, buy, chicken) = PlantStage(20);
        Engine.Run(0.52f);
        Tap(buy);
        Assert.Equal(5, PlayerPrefs.GetInt("tongtien"));
        Assert.True(chicken.gameObject.activeSelf);
        // Kept in a local so the watering step can still be checked after the tool is destroyed.
        var buoctuoi = tool.buoctuoi;
        Engine.Run(0.52f);
        Assert.True(tool == null);

        Tap(chicken);
        Assert.Equal(0.3f, chicken.thanhtime.fillAmount);
        Assert.Equal("boidat", chicken.GetComponent<SkeletonAnimation>().AnimationName);
        // A tap made right after the first one adds nothing; only after the 0.52 s wait does the
        // next tap fill the bar from 0.3 to 1.
        Tap(chicken);
        Assert.Equal(0.3f, chicken.thanhtime.fillAmount);
        Engine.Run(0.52f);
        Tap(chicken);
        Assert.Equal(1f, chicken.thanhtime.fillAmount);
        // backchuyen shows within 2.4 s and the watering step between 2.4 and 2.52 s, when the
        // chicken is destroyed.
        Engine.Run(2.4f);
        Assert.True(chicken.backchuyen.activeSelf);
        Assert.False(buoctuoi.activeSelf);
        Engine.Run(0.12f);
        Assert.True(buoctuoi.activeSelf);
        Assert.True(chicken == null);
    }

    /// <summary>The watering stage: the can with its water box, the pump and its button, and the 20-coin ship.</summary>
    static (KeoBinhTuoi can, boxTuoiHoaTrong box, Voituoicay pump, BtMuaVoiNuoc buy, BtShipNuoc ship, GameObject hole) WaterStage(int coins)
    {
        Sound();
        Coins(coins);
        OutOfCoinsBox();
        // The result panel starts inactive and is shared by the water box, the pump and the ship
        // button, so any of the three paths can reveal it.
        var result = Go("ShowSanPham", null, false);
        var can = Add<KeoBinhTuoi>("BinhTuoi");
        Collider(can);
        can.gameObject.AddComponent<Animator>();
        can.nuoc = Go("nuoc", can.gameObject);
        can.nuoc.AddComponent<AudioSource>();
        can.nuoc.AddComponent<ParticleSystem>();
        var box = Add<boxTuoiHoaTrong>("boxnuoc", can.gameObject);
        // The water box is a child of the can and starts inactive; the tests expect it to appear
        // only after a drag.
        box.gameObject.SetActive(false);
        (box.binhtuoi, box.poseffecrxog, box.showsanPham, box.thanhtime) = (can.gameObject, Go("poseffecrxog"), result, Bar());
        can.boxnuoc = box.gameObject;
        var hole = Go("HoDat");
        Collider(hole.transform);

        var pump = Add<Voituoicay>("MayBom");
        pump.gameObject.SetActive(false);
        Collider(pump);
        pump.gameObject.AddComponent<AudioSource>();
        pump.gameObject.AddComponent<Animator>();
        pump.hieuungnuoc = Go("hieuungnuoc", pump.gameObject, false);
        pump.hieuungnuoc.AddComponent<ParticleSystem>();
        Go("toe", pump.hieuungnuoc).AddComponent<ParticleSystem>();
        (pump.thanhtime, pump.posEffecttime, pump.showsanPham) = (box.thanhtime, Go("posEffecttime").transform, result);
        var buy = Buy<BtMuaVoiNuoc>();
        (buy.binhbom, buy.maybom) = (can.gameObject, pump.gameObject);

        var ship = Add<BtShipNuoc>("BtShipNuoc");
        Collider(ship);
        (ship.binhNuoc, ship.maybom, ship.showsanPham) = (can.gameObject, pump.gameObject, result);
        (ship.khungchat, ship.bacchuyen, ship.textHdShow) = (Go("khungchat"), Go("bacchuyen"), Add<Text>("textHdShow"));
        (ship.textHd1, ship.textHd2) = ("hd1", "hd2");
        // One frame is run before returning, so start-up work such as the first hint is already
        // done.
        Engine.Run(0.02f);
        return (can, box, pump, buy, ship, hole);
    }

    [Fact]
    public void TheCanWatersThePlantAndLocksThePumpPurchase()
    {
        var (can, box, _, buy, ship, hole) = WaterStage(40);
        Assert.Equal("hd1", ship.textHdShow.text);
        Engine.Run(0.02f);
        // bacchuyen is destroyed after one more frame.
        Assert.True(ship.bacchuyen == null);

        Drag(can, new Vector3(0, 2, 0));
        AssertLocked(buy, buy.maybom);
        Engine.Run(0.3f);
        // After the first drag the water box is still hidden at 0.3 s; it appears 0.22 s after the
        // second drag.
        Assert.False(box.gameObject.activeSelf);
        Drag(can, new Vector3(0, 2, 0), false);
        Engine.Run(0.22f);
        Assert.True(box.gameObject.activeSelf);
        // The can completes on the 201st Stay call: after 200 the bar is short and keo still true.
        Stay(box, hole, 200);
        Assert.True(box.thanhtime.fillAmount < 1);
        Assert.True(can.keo);
        Stay(box, hole, 1);
        Assert.False(can.keo);
        Assert.False(hole.GetComponent<Collider2D>().enabled);
        // The result appears between 0.98 s and 1.02 s after completion, and the can is destroyed.
        Engine.Run(0.98f);
        Assert.False(box.showsanPham.activeSelf);
        Engine.Run(0.04f);
        Assert.True(box.showsanPham.activeSelf);
        Assert.True(can == null);
    }

    [Fact]
    public void TheBoughtPumpWaters()
    {
        var (can, _, pump, buy, ship, _) = WaterStage(20);
        Tap(buy);
        Assert.Equal(5, PlayerPrefs.GetInt("tongtien"));
        Assert.Equal("hd2", ship.textHdShow.text);
        Assert.True(pump.gameObject.activeSelf);
        Engine.Run(0.02f);
        Assert.True(can == null);

        Tap(pump);
        Assert.True(pump.hieuungnuoc.activeSelf);
        // 111 drag messages leave the pump usable; the 112th fills the bar and disables its
        // collider.
        for (int i = 0; i < 111; i++) pump.gameObject.SendMessage("OnMouseDrag");
        Assert.True(pump.GetComponent<Collider2D>().enabled);
        pump.gameObject.SendMessage("OnMouseDrag");
        Assert.Equal(1f, pump.thanhtime.fillAmount);
        Assert.False(pump.GetComponent<Collider2D>().enabled);
        Engine.Run(0.98f);
        Assert.False(pump.showsanPham.activeSelf);
        Engine.Run(0.04f);
        Assert.True(pump.showsanPham.activeSelf);
    }

    [Fact]
    public void ShippingTheWaterCostsTwentyCoins()
    {
        var (can, _, pump, _, ship, _) = WaterStage(40);
        // Shipping charges 20 of 40 coins; by 1.22 s the result shows and both the can and the
        // pump are destroyed.
        Tap(ship);
        Assert.Equal(20, PlayerPrefs.GetInt("tongtien"));
        Assert.False(ship.khungchat.activeSelf);
        Engine.Run(1.22f);
        Assert.True(ship.showsanPham.activeSelf);
        Assert.True(can == null);
        Assert.True(pump == null);

        // Reloading clears the stage before the 19-coin case, which opens the out-of-coins box and
        // keeps the balance.
        Application.LoadLevel("LamDat");
        Engine.Run(0.02f);
        var poor = WaterStage(19).ship;
        Tap(poor);
        Assert.NotNull(GameObject.FindWithTag("BoxHetTien"));
        Assert.Equal(19, ControllerCoin.CountCoin);
    }

    [Fact]
    public void TheResultShowsTheFlowerAndSavesThePlotForSelectDat()
    {
        // One pass for each of the 13 plots, with flower 6 chosen each time; indexdat is n - 1,
        // while the saved keys use n.
        for (int n = 1; n <= 13; n++)
        {
            ShowhoaChonLamDat.idhoashow = 6;
            ControllerGame.indexdat = n - 1;
            var sprites = new Sprite[20];
            var names = new string[20];
            // Each sprite is a separate instance, so Assert.Same can tell index 6 from the others.
            for (int k = 0; k < 20; k++) (sprites[k], names[k]) = (new Sprite(), "hoa" + k);
            var chosen = Add<ShowhoaChonLamDat>("ShowhoaChonLamDat");
            chosen.gameObject.AddComponent<Image>();
            chosen.imgFlower = sprites;
            var result = Add<ShowSanPham>("ShowSanPham");
            result.anh = Go("anh");
            // Scale 0 at the start, so the scale of 1 after 3 s shows the picture grew.
            result.anh.transform.localScale = new Vector3(0, 0, 0);
            result.quangsangxoay = Go("quangsangxoay");
            result.btShip = Go("BtShip");
            Collider(result.btShip.transform);
            result.BtMuaNuoc = Go("BtMuaVoiNuoc");
            Collider(result.BtMuaNuoc.transform);
            (result.bonghoa, result.anhhoa, result.tenhoa, result.nameFlower) = (Add<Image>("bonghoa"), sprites, names, Add<Text>("nameFlower"));
            Engine.Run(0.02f);
            Assert.Same(sprites[6], chosen.GetComponent<Image>().sprite);
            Assert.Same(sprites[6], result.bonghoa.sprite);
            Assert.Equal("hoa6", result.nameFlower.text);
            // The ship and pump buttons' colliders are off while the result shows.
            Assert.False(result.btShip.GetComponent<Collider2D>().enabled);
            Assert.False(result.BtMuaNuoc.GetComponent<Collider2D>().enabled);
            Engine.Run(3f);
            Assert.Equal(1f, result.anh.transform.localScale.x);
            Assert.True(result.quangsangxoay == null);

            // For n = 1 this stores hoatrongdat1 = 6 and sttSV1.0 = 2 (the int is joined to the
            // literal ".0"), then loads SelectDat.
            result.nextVe();
            Assert.Equal(6, PlayerPrefs.GetInt("hoatrongdat" + n));
            Assert.Equal(2, PlayerPrefs.GetInt("sttSV" + n + ".0"));
            Assert.Equal("SelectDat", Application.loadedLevelName);
            Engine.Run(0.02f);
            var plot = Plot(n);
            Engine.Run(0.06f);
            // The plot built after the load reads those keys: sprite anhdat[1] for itself and
            // loaihoa[6] for its first flower.
            Assert.Same(plot.anhdat[1], ((GameObject)plot.gameObject).GetComponent<SpriteRenderer>().sprite);
            Assert.Same(plot.loaihoa[6], ((GameObject)plot.cachoa[0]).GetComponent<SpriteRenderer>().sprite);
            // Reload so the next pass starts from a cleared scene.
            Application.LoadLevel("LamDat");
            Engine.Run(0.02f);
        }
    }
}
