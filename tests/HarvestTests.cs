/*
 * Tests the harvest screen with xUnit facts. Each fact builds a Scene, a set of game objects wired
 * the way the ThuHoach components expect, then drives it with taps, drags, trigger messages and
 * timed Engine.Run steps. The Scene constructor sets ControllerLoaiHoa.mahoa and the eight
 * ControllerGame bed states before adding any component, so the components' start-up sees those
 * values on the first step. The facts then check bed visibility, prices, coin totals in
 * PlayerPrefs and ControllerCoin, colour-bar fill and which level gets loaded. Because the bed
 * states and mahoa are static, they are shared between the Scene, the components and the
 * assertions.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HarvestTests : GameTest
{
    /// <summary>The "ThuHoach" scene for a plot of flower type mahoa whose beds hold the given states.</summary>
    class Scene
    {
        public ControllerLoaiHoa kind;
        public ControllerTickMauHoa ticks;
        public CsQuanLiTungLo_ThuHoach[] beds = new CsQuanLiTungLo_ThuHoach[8];
        public CsBongHoa[] flowers = new CsBongHoa[8];
        public BtGieoHat sow;
        public BackVeChonDat_ThuHoack back;
        public KeoCatHoa scissors;
        public BinhTuoiHoaThuHoach can;
        public BtMayUiDat clear;
        /// <summary>
        /// Has twenty entries, one per flower type index, and the same array is handed to every
        /// flower as psotarget.
        /// </summary>
        public GameObject[] targets = new GameObject[20];

        /// <summary>
        /// Expects eight states, one per bed, copied into s0 to s7 in order; fewer than eight
        /// throws IndexOutOfRangeException at the tuple assignments below.
        /// </summary>
        public Scene(int mahoa, int coins, params int[] states)
        {
            Add<ControllerGame>("ControllerGame");
            Coins(coins);
            Sound();
            OutOfCoinsBox();
            // Set before ControllerLoaiHoa is added, because the price, sprite and bar that the
            // facts check all follow from this value.
            ControllerLoaiHoa.mahoa = mahoa;
            (ControllerGame.s0, ControllerGame.s1, ControllerGame.s2, ControllerGame.s3) = (states[0], states[1], states[2], states[3]);
            (ControllerGame.s4, ControllerGame.s5, ControllerGame.s6, ControllerGame.s7) = (states[4], states[5], states[6], states[7]);
            kind = Add<ControllerLoaiHoa>("ControllerLoaiHoa");
            kind.hoashow = new Sprite[20];
            // Twenty sprites and twenty targets let any mahoa from 0 to 19 index them; the targets
            // start inactive so a later activeSelf check shows which one was switched on.
            for (int k = 0; k < 20; k++) (kind.hoashow[k], targets[k]) = (new Sprite(), Go("target" + k, null, false));
            kind.showgia = new[] { Add<Text>("gia") };
            Add<CsLuuTickCacHoa>("CsLuuTickCacHoa").ticktick = new float[20];
            ticks = Add<ControllerTickMauHoa>("ControllerTickMauHoa");
            // There are seven bars, and the facts below expect type 12 to drive mauhoa[5].
            ticks.mauhoa = new Image[7];
            for (int k = 0; k < 7; k++) ticks.mauhoa[k] = Add<Image>("mau" + k);
            ticks.hoa = new GameObject[20];
            for (int k = 0; k < 20; k++) ticks.hoa[k] = Go("icon" + k, null, false);

            back = Add<BackVeChonDat_ThuHoack>("BackVeChonDat");
            Go("hd", back.gameObject, false);
            Collider(back);
            back.gameObject.AddComponent<Animator>();
            var seeds = new GameObject[8];
            var prices = new GameObject[8];
            var hd = Go("hdVeVuon", null, false);
            // The children of each bed are created in a fixed order, seed first and plant second,
            // so Shown(bed, 0) reads the seed and Shown(bed, 1) the plant; reordering these calls
            // would break every visibility assertion.
            for (int i = 0; i < 8; i++)
            {
                beds[i] = Add<CsQuanLiTungLo_ThuHoach>("lo" + i);
                beds[i].soo = i;
                var seed = Indexhat(beds[i]);
                seeds[i] = seed.gameObject;
                var plant = Go("cayhoa", beds[i].gameObject, false);
                seed.hoaItMe = plant;
                flowers[i] = Add<CsBongHoa>("hoa", plant);
                flowers[i].gameObject.AddComponent<SpriteRenderer>();
                Collider(flowers[i]);
                (flowers[i].so, flowers[i].psotarget, flowers[i].hdVeVuon) = (i, targets, hd);
                // The same object serves as the bed's btBangGia and as the matching entry in
                // sow.bt, so destroying it on one side is visible on the other.
                prices[i] = beds[i].btBangGia = Go("gia" + i, null, false);
            }
            kind.hoa = Array.ConvertAll(flowers, f => f.gameObject);

            sow = Add<BtGieoHat>("BtGieoHat");
            Collider(sow);
            (sow.pos, sow.bt) = (seeds, prices);

            scissors = Add<KeoCatHoa>("KeoCatHoa");
            Go("luoitren", scissors.gameObject).AddComponent<SpriteRenderer>();
            Go("luoiduoi", scissors.gameObject).AddComponent<SpriteRenderer>();
            // boxcat is the scissors' third child, after the two blades, which is why the cut fact
            // takes GetChild(2) as the blade.
            Collider(Go("boxcat", scissors.gameObject, false).transform);
            Collider(scissors);
            scissors.gameObject.AddComponent<AudioSource>();
            scissors.gameObject.AddComponent<Animator>();
            scissors.backnut = Go("backnut");
            scissors.backnut.AddComponent<Animator>();

            can = Add<BinhTuoiHoaThuHoach>("BinhTuoi");
            var water = Go("nuoc", can.gameObject, false);
            water.AddComponent<AudioSource>();
            water.AddComponent<ParticleSystem>();
            Collider(can);
            (can.hd, can.boxtuoi, can.backnut) = (Go("hdTuoi", null, false), Go("boxtuoihat", null, false), scissors.backnut);
            Collider(can.boxtuoi.transform);

            clear = Add<BtMayUiDat>("BtMayUiDat");
            Collider(clear);
            (clear.effectCayQuoc, clear.GroundHoDat, clear.popUpXeUi) = (Go("effectCayQuoc"), Go("GroundHoDat"), Go("popUpXeUi", null, false));
            (clear.btGieoHat, clear.btmohat, clear.dat) = (sow.gameObject, Go("btmohat"), Go("dat").transform);
            // One short step lets every component's start-up run once everything is wired.
            Engine.Run(0.02f);
        }

        /// <summary>
        /// Creates the seed inactive under its bed, numbered like the bed, so it only shows when
        /// the bed's state calls for it.
        /// </summary>
        static Indexhat Indexhat(CsQuanLiTungLo_ThuHoach bed)
        {
            var seed = Add<Indexhat>("hatgiog", bed.gameObject);
            seed.gameObject.SetActive(false);
            seed.so = bed.soo;
            Collider(seed);
            return seed;
        }

        /// <summary>
        /// Builds a new array on each read, so a captured value is a snapshot that later sowing or
        /// clearing will not change.
        /// </summary>
        public int[] States => new[] { ControllerGame.s0, ControllerGame.s1, ControllerGame.s2, ControllerGame.s3, ControllerGame.s4, ControllerGame.s5, ControllerGame.s6, ControllerGame.s7 };
    }

    /// <summary>
    /// Reads activeSelf, which ignores whether the bed itself is active.
    /// </summary>
    static bool Shown(CsQuanLiTungLo_ThuHoach bed, int child) => bed.transform.GetChild(child).gameObject.activeSelf;

    [Fact]
    public void TheHarvestViewShowsBedsTypePriceAndColourBars()
    {
        PlayerPrefs.SetFloat("hoa12", 0.5f);
        PlayerPrefs.SetFloat("hoa3", 0.25f);
        // Bed states 2, 0, 1, 3 give bed 0 its plant, bed 1 neither child but a visible price
        // sign, bed 2 only its seed, and bed 3 the plant with the flower itself hidden.
        var scene = new Scene(12, 0, 2, 0, 1, 3, 0, 0, 0, 0);
        Assert.True(Shown(scene.beds[0], 1));
        Assert.True(scene.beds[1].btBangGia.activeSelf);
        Assert.False(Shown(scene.beds[1], 0) || Shown(scene.beds[1], 1));
        Assert.True(Shown(scene.beds[2], 0));
        Assert.False(Shown(scene.beds[2], 1));
        Assert.True(Shown(scene.beds[3], 1));
        Assert.False(scene.flowers[3].gameObject.activeSelf);
        // A second step is needed before the state-2 bed's price sign is destroyed and the type's
        // price, sprite and bar fill are set.
        Engine.Run(0.02f);
        Assert.True(scene.beds[0].btBangGia == null);
        Assert.Equal(30, scene.kind.gia);
        Assert.Equal("30", scene.kind.showgia[0].text);
        Assert.Same(scene.kind.hoashow[12], scene.flowers[5].GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(0.5f, CsLuuTickCacHoa.th12);
        Assert.Equal(0.5f, scene.ticks.mauhoa[5].fillAmount);
        // Icons show only for the types that have a saved hoa key, 3 and 12 here.
        for (int k = 0; k < 20; k++) Assert.Equal(k == 3 || k == 12, scene.ticks.hoa[k].activeSelf);

        // Each type gets a fresh ControllerLoaiHoa with empty hoa and showgia arrays, which
        // isolates the price lookup; for example, type 4 must settle on 20 and type 19 on 35.
        foreach (var (mahoa, price) in new[] { (4, 20), (5, 25), (9, 25), (10, 30), (15, 35), (19, 35) })
        {
            ControllerLoaiHoa.mahoa = mahoa;
            var kind = Add<ControllerLoaiHoa>("ControllerLoaiHoa");
            (kind.hoashow, kind.hoa, kind.showgia) = (scene.kind.hoashow, new GameObject[0], new Text[0]);
            Engine.Run(0.02f);
            Assert.Equal(price, kind.gia);
        }
    }

    [Fact]
    public void EachPaidTapSowsTheNextEmptyBedSevenAtMost()
    {
        ((GameObject)Resources.Load("ImgHatGiog")).tag = "ImgHatGiog";
        var scene = new Scene(5, 1000, 2, 0, 0, 0, 0, 0, 0, 0);
        var sow = scene.sow;
        Assert.Equal(25, sow.gia);
        // Type 5 costs 25, so one tap takes 1000 to 975, and the button's collider stays off until
        // the seed lands.
        Tap(sow);
        Assert.Equal(975, PlayerPrefs.GetInt("tongtien"));
        Assert.NotNull(GameObject.FindWithTag("ImgHatGiog"));
        Assert.False(sow.GetComponent<Collider2D>().enabled);
        // After 0.72 s the first empty bed, bed 1, holds a seed in state 1.
        Engine.Run(0.72f);
        Assert.True(sow.pos[1].activeSelf);
        Assert.Equal(1, ControllerGame.s1);
        Assert.Null(GameObject.FindWithTag("ImgHatGiog"));
        Assert.True(sow.GetComponent<Collider2D>().enabled);

        // Calling MoHoa directly also charges: the seven sowings in this fact cost 7 × 25 = 175,
        // leaving the 825 checked below.
        sow.MoHoa(4);
        Engine.Run(0.62f);
        Assert.True(sow.pos[4].activeSelf);
        Assert.Equal(1, ControllerGame.s4);
        // Bed 4 is already sown, so this tap fills bed 2, the lowest bed still at state 0.
        Tap(sow);
        Engine.Run(0.72f);
        Assert.Equal(1, ControllerGame.s2);
        for (int i = 0; i < 4; i++)
        {
            Tap(sow);
            Engine.Run(0.72f);
        }
        Assert.Equal(new[] { 2, 1, 1, 1, 1, 1, 1, 1 }, scene.States);
        Assert.Equal(825, ControllerCoin.CountCoin);
        // With bed 0 grown and the other seven sown, no empty bed remains and the button stays
        // disabled.
        Assert.False(sow.GetComponent<Collider2D>().enabled);
        // Sowing a bed that is not empty charges nothing.
        sow.MoHoa(0);
        Assert.Equal(825, ControllerCoin.CountCoin);

        Application.LoadLevel("ThuHoach");
        Engine.Run(0.02f);
        // Type 4 costs 20 and only beds 6 and 7 are empty, so two taps take 100 to 60 and the
        // third tap costs nothing.
        sow = new Scene(4, 100, 2, 1, 1, 1, 3, 1, 0, 0).sow;
        Engine.Run(0.2f);
        for (int i = 0; i < 2; i++)
        {
            Tap(sow);
            Engine.Run(0.72f);
        }
        Assert.Equal((1, 1, 60), (ControllerGame.s6, ControllerGame.s7, PlayerPrefs.GetInt("tongtien")));
        Tap(sow);
        Assert.Equal(60, ControllerCoin.CountCoin);
    }

    [Fact]
    public void SowingWithTooFewCoinsShowsTheOutOfCoinsBox()
    {
        // Type 15 costs 35, one more than the 34 coins held, so the tap shows BoxHetTien, charges
        // nothing and leaves the button usable.
        var scene = new Scene(15, 34, 2, 0, 0, 0, 0, 0, 0, 0);
        Tap(scene.sow);
        Assert.NotNull(GameObject.FindWithTag("BoxHetTien"));
        Assert.Equal(34, ControllerCoin.CountCoin);
        Assert.True(scene.sow.GetComponent<Collider2D>().enabled);
        scene.sow.MoHoa(2);
        Assert.Equal(0, ControllerGame.s2);
    }

    [Fact]
    public void TheCanWatersASeedIntoAFlower()
    {
        var scene = new Scene(0, 0, 2, 1, 0, 0, 0, 0, 0, 0);
        var can = scene.can;
        can.transform.position = new Vector3(1, 1, 0);
        // Dragging from x 1 to x 3 shows the watering box and hint and stops the backnut
        // animation.
        Drag(can, new Vector3(3, 2, 0), false);
        Assert.True(can.boxtuoi.activeSelf);
        Assert.True(can.hd.activeSelf);
        Assert.False(can.backnut.GetComponent<Animator>().enabled);
        Assert.Equal(3f, can.transform.position.x);

        var seed = scene.beds[1].transform.GetChild(0).GetComponent<Indexhat>();
        // After 19 overlaps bed 1 is still a seed; one more turns it to state 2 and shows the
        // plant.
        Stay(seed, can.boxtuoi, 19);
        Assert.Equal(1, ControllerGame.s1);
        Stay(seed, can.boxtuoi, 1);
        Assert.Equal(2, ControllerGame.s1);
        Assert.True(Shown(scene.beds[1], 1));

        can.gameObject.SendMessage("OnMouseUp");
        Assert.False(can.boxtuoi.activeSelf);
        Assert.False(can.GetComponent<Collider2D>().enabled);
        // After 0.32 s the can is back at its starting x of 1, the seed object is destroyed, and
        // the collider and backnut animation are re-enabled.
        Engine.Run(0.32f);
        Assert.True(seed == null);
        Assert.Equal(1f, can.transform.position.x);
        Assert.True(can.GetComponent<Collider2D>().enabled);
        Assert.True(can.backnut.GetComponent<Animator>().enabled);
    }

    [Fact]
    public void CuttingFlowersAddsAnEighthOfProgressUpToOne()
    {
        PlayerPrefs.SetFloat("hoa12", 0.75f);
        // All eight beds are in state 2, and type 12 starts with progress 0.75.
        var scene = new Scene(12, 0, 2, 2, 2, 2, 2, 2, 2, 2);
        var scissors = scene.scissors;
        var blade = scissors.transform.GetChild(2).gameObject;
        Drag(scissors, new Vector3(0, 0, 0), false);
        Assert.True(blade.activeSelf);
        // While the scissors are dragged, the first blade sprite is raised to sorting order 35; it
        // drops back to 32 after release.
        Assert.Equal(35, scissors.transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder);

        for (int i = 0; i < 8; i++)
        {
            var flower = scene.flowers[i];
            flower.gameObject.SendMessage("OnTriggerEnter2D", blade.GetComponent<Collider2D>());
            Assert.False(flower.GetComponent<Collider2D>().enabled);
            Assert.Equal(3, scene.States[i]);
            // The back button's hint, its child 0, appears only once the eighth flower is cut.
            Assert.Equal(i == 7, scene.back.transform.GetChild(0).gameObject.activeSelf);
            Engine.Run(0.52f);
            Assert.True(flower == null);
            Assert.True(scene.targets[12].activeSelf);
            // Each cut adds 0.125, capped at 1, so the values run 0.875, then 1, and stay at 1.
            float expected = Math.Min(1, 0.75f + 0.125f * (i + 1));
            Assert.Equal(expected, PlayerPrefs.GetFloat("hoa12"));
            Assert.Equal(expected, scene.ticks.mauhoa[5].fillAmount);
        }

        scissors.gameObject.SendMessage("OnMouseUp");
        Assert.False(blade.activeSelf);
        Engine.Run(0.32f);
        Assert.Equal(32, scissors.transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder);
        Assert.True(scissors.GetComponent<Collider2D>().enabled);
    }

    [Fact]
    public void BackSavesTheBedsUnderThePlotsKeysAndLoadsSelectDat()
    {
        // With indexdat 4, the beds are saved under the prefix sttSV5, which is the index plus
        // one.
        var scene = new Scene(3, 0, 2, 1, 3, 0, 2, 1, 3, 0);
        ControllerGame.indexdat = 4;
        Tap(scene.back);
        Tap(scene.back);
        Assert.False(scene.back.GetComponent<Collider2D>().enabled);
        for (int k = 0; k < 8; k++) Assert.Equal(scene.States[k], PlayerPrefs.GetInt("sttSV5." + k));
        // The SelectDat load lands between 0.18 s and 0.22 s after the tap.
        Engine.Run(0.18f);
        Assert.Null(Application.loadedLevelName);
        Engine.Run(0.04f);
        Assert.Equal("SelectDat", Application.loadedLevelName);

        // Indexdat values 0 to 12 map to the prefixes sttSV1 to sttSV13, and GuiSo writes s0 and
        // s7 under the matching key.
        for (int id = 0; id < 13; id++)
        {
            ControllerGame.indexdat = id;
            (ControllerGame.s0, ControllerGame.s7) = (id + 1, id + 2);
            ControllerGame.dkGame.GuiSo();
            Assert.Equal(id + 1, PlayerPrefs.GetInt("sttSV" + (id + 1) + ".0"));
            Assert.Equal(id + 2, PlayerPrefs.GetInt("sttSV" + (id + 1) + ".7"));
        }
    }

    [Fact]
    public void ClearingThePlotCostsFifteenCoinsAfterConfirming()
    {
        var scene = new Scene(3, 40, 2, 1, 3, 0, 2, 1, 3, 0);
        var clear = scene.clear;
        ControllerGame.indexdat = 0;
        Tap(clear);
        Assert.False(clear.GetComponent<Collider2D>().enabled);
        // After 0.22 s the confirm popup is visible; answering no closes it, re-enables the button
        // and keeps all 40 coins.
        Engine.Run(0.22f);
        Assert.True(clear.popUpXeUi.activeSelf);
        clear.no();
        Assert.False(clear.popUpXeUi.activeSelf);
        Assert.True(clear.GetComponent<Collider2D>().enabled);
        Assert.Equal(40, ControllerCoin.CountCoin);

        PlayerPrefs.SetInt("sttSV1.1", 1);
        Tap(clear);
        Engine.Run(0.22f);
        // Confirming zeroes every bed state and charges 15, taking 40 to 25.
        clear.yes();
        Assert.Equal(new int[8], scene.States);
        Assert.Equal(25, PlayerPrefs.GetInt("tongtien"));
        Assert.False(scene.sow.enabled);
        Assert.False(clear.popUpXeUi.activeSelf);
        // The saved key for bed 1 is still 1 at about 1.08 s and is zeroed by 1.12 s, when the
        // ground and btmohat are also destroyed.
        Engine.Run(1.08f);
        Assert.Equal(1, PlayerPrefs.GetInt("sttSV1.1"));
        Engine.Run(0.04f);
        Assert.Equal(0, PlayerPrefs.GetInt("sttSV1.1"));
        Assert.True(clear.GroundHoDat == null);
        Assert.True(clear.btmohat == null);
        // SelectDat loads between about 5.32 s and 5.42 s after confirming.
        Engine.Run(4.2f);
        Assert.Null(Application.loadedLevelName);
        Engine.Run(0.1f);
        Assert.Equal("SelectDat", Application.loadedLevelName);
    }

    [Fact]
    public void ClearingWithTooFewCoinsShowsTheOutOfCoinsBox()
    {
        // 14 coins is one short of the 15 needed, so the out-of-coins box shows, the popup never
        // opens and no coins are taken.
        var scene = new Scene(3, 14, 2, 1, 3, 0, 2, 1, 3, 0);
        Tap(scene.clear);
        Assert.NotNull(GameObject.FindWithTag("BoxHetTien"));
        Engine.Run(0.3f);
        Assert.False(scene.clear.popUpXeUi.activeSelf);
        Assert.Equal(14, ControllerCoin.CountCoin);
    }
}
