/*
 * Drives the flower-selling scene and its result dialog with fixed Engine.Run steps, checking vase
 * fills, ticks, animation names, saved progress, coin totals and scene loading. Shop builds the
 * whole scene from static setup (wanted ids 3, 7 and 12, 50 coins, saved progress per id). Drop
 * fakes a bunch landing in its box, and Mood reads the second khack's animation. Dialog builds the
 * result dialog on its own, so two tests can time it without the shop. Each assertion sits just
 * before or after an expected timed change, so the step lengths matter.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SellingTests : GameTest
{
    /// <summary>
    /// Index i ties bunch, vase, tick and box i to PlayerPrefs key "hoa" + Wanted[i].
    /// </summary>
    static readonly int[] Wanted = { 3, 7, 12 };

    static DaiLogKetQua Dialog(bool active)
    {
        // active sets whether the dialog starts enabled; the perfect test builds it inactive and
        // enables it only after setting perfect.
        var dialog = Add<DaiLogKetQua>("DaiLogKetQua");
        dialog.gameObject.SetActive(active);
        dialog.hoanthanh = Go("hoanthanh", null, false);
        dialog.kohoanthanh = Go("kohoanthanh", null, false);
        dialog.btback = Go("btback", null, false);
        dialog.tongtien = Go("tongtien");
        dialog.CoinAdd = Add<Text>("CoinAdd");
        dialog.posDailog = Go("posDailog").transform;
        dialog.posTongCoin = Go("posTongCoin").transform;
        return dialog;
    }

    /// <summary>The "BanHoa" scene for customer 1 wanting flowers 3, 7 and 12 with the given saved progress.</summary>
    static (NhanVatMuaHoa shop, BoxNhanHoa[] boxes) Shop(params float[] progress)
    {
        // progress needs at least three values. hoa0 is an unrelated key that the first test
        // expects to stay at 0.25.
        Sound();
        Coins(50);
        PlayerPrefs.SetFloat("hoa0", 0.25f);
        for (int i = 0; i < 3; i++) PlayerPrefs.SetFloat("hoa" + Wanted[i], progress[i]);
        Add<CsLuuTickCacHoa>("CsLuuTickCacHoa").ticktick = new float[20];
        NhanVatMuaHoa.idkhack = 1;
        (NhanVatMuaHoa.hoashowban0, NhanVatMuaHoa.hoashowban1, NhanVatMuaHoa.hoashowban2) = (3, 7, 12);
        (NhanVatMuaHoa.idsocong0, NhanVatMuaHoa.idsocong1, NhanVatMuaHoa.idsocong2) = (3, 7, 12);
        // Static, so it is reset here; otherwise a value set by one test would carry into the
        // next.
        Khack.dc = false;

        var shop = Add<NhanVatMuaHoa>("NhanVatMuaHoa");
        shop.bohoa = new GameObject[3];
        shop.posTarGetBay = new Transform[3];
        shop.binhhoa = new Image[3];
        shop.binhtick = new Image[3];
        shop.mauvitriban = new Image[3];
        shop.socong = new float[3];
        shop.hoashow = new int[3];
        shop.mau = new Color[20];
        // A distinct red channel per id (id 3 gives 0.15) lets a test tell which colour a vase
        // got.
        for (int k = 0; k < 20; k++) shop.mau[k] = new Color(k / 20f, 0, 0, 1);
        var boxes = new BoxNhanHoa[3];
        for (int i = 0; i < 3; i++)
        {
            var bunch = Add<KeoHoaBan>("bunch" + i);
            bunch.gameObject.AddComponent<SpriteRenderer>();
            // Drop and the assertions read this Collider2D.
            Collider(bunch);
            bunch.anhhoa = new Sprite[20];
            for (int k = 0; k < 20; k++) bunch.anhhoa[k] = new Sprite();
            shop.bohoa[i] = bunch.gameObject;
            shop.posTarGetBay[i] = Go("bay" + i).transform;
            shop.binhhoa[i] = Add<Image>("vase" + i);
            shop.binhhoa[i].fillAmount = 0;
            shop.binhtick[i] = Add<Image>("tick" + i);
            shop.mauvitriban[i] = Add<Image>("place" + i);
            boxes[i] = Add<BoxNhanHoa>("box" + i);
            Collider(boxes[i]);
            // nameHoa matches the bunch object's name for the same slot.
            boxes[i].nameHoa = "bunch" + i;
            boxes[i].sbd = i;
        }
        shop.khack = new GameObject[2];
        for (int k = 0; k < 2; k++)
        {
            shop.khack[k] = Go("khack" + k, null, false);
            shop.khack[k].AddComponent<SkeletonAnimation>();
        }
        shop.DailogKetqua = Dialog(false).gameObject;
        shop.effectvui = Go("effectvui", null, false);
        // One step, so start-up state is in place before callers assert on it.
        Engine.Run(0.02f);
        return (shop, boxes);
    }

    /// <summary>
    /// Sends OnTriggerEnter2D with the bunch's collider, so a drop happens at a known moment
    /// without moving anything.
    /// </summary>
    static void Drop(NhanVatMuaHoa shop, BoxNhanHoa[] boxes, int i) =>
        boxes[i].gameObject.SendMessage("OnTriggerEnter2D", shop.bohoa[i].GetComponent<Collider2D>());

    static string Mood(NhanVatMuaHoa shop) => shop.khack[1].GetComponent<SkeletonAnimation>().AnimationName;

    [Fact]
    public void APerfectOrderResetsAndSavesTheUsedProgress()
    {
        // Full progress for all three ids.
        var (shop, boxes) = Shop(1, 1, 1);
        Engine.Run(0.02f);
        Assert.True(shop.khack[1].activeSelf);
        for (int i = 0; i < 3; i++)
        {
            Assert.Equal(Wanted[i], shop.bohoa[i].GetComponent<KeoHoaBan>().idanh);
            Assert.Same(shop.bohoa[i].GetComponent<KeoHoaBan>().anhhoa[Wanted[i]], shop.bohoa[i].GetComponent<SpriteRenderer>().sprite);
            Assert.Equal(shop.mau[Wanted[i]], shop.binhhoa[i].color);
            Assert.Equal(1f, shop.binhtick[i].fillAmount);
        }

        var first = shop.bohoa[0];
        // The box collider is off at once; 0.52 s later the bunch is gone, vase 0 is full and its
        // tick is emptied.
        Drop(shop, boxes, 0);
        Assert.False(boxes[0].GetComponent<Collider2D>().enabled);
        Engine.Run(0.52f);
        Assert.True(first == null);
        Assert.Equal(1f, shop.binhhoa[0].fillAmount);
        Assert.Equal(0f, shop.binhtick[0].fillAmount);
        Engine.Run(1.5f);
        Drop(shop, boxes, 1);
        Engine.Run(2.1f);
        Drop(shop, boxes, 2);
        // 1.98 s then 0.04 s bracket the mood change at about 2 s after the last drop.
        Engine.Run(1.98f);
        Assert.Null(Mood(shop));
        Engine.Run(0.04f);
        Assert.Equal("vuive", Mood(shop));
        Assert.True(Khack.dc);
        Assert.True(shop.DailogKetqua.GetComponent<DaiLogKetQua>().perfect);
        // When the mood changes, hoa3 still reads 1; by 2 s later the used ids are saved as 0 and
        // hoa0 is unchanged.
        Assert.Equal(1f, PlayerPrefs.GetFloat("hoa3"));
        Engine.Run(2f);
        Assert.True(shop.effectvui.activeSelf);
        Assert.True(shop.DailogKetqua.activeSelf);
        Assert.Equal(new[] { 0f, 0f, 0f, 0.25f }, new[] { PlayerPrefs.GetFloat("hoa3"), PlayerPrefs.GetFloat("hoa7"), PlayerPrefs.GetFloat("hoa12"), PlayerPrefs.GetFloat("hoa0") });
    }

    [Fact]
    public void AnOrderShortOfFullIsNotPerfectAndKeepsProgress()
    {
        ((GameObject)Resources.Load("Star2")).tag = "Star2";
        var (shop, boxes) = Shop(0.5f, 1, 0.75f);
        // Bay 0 is moved, so a Star2 found at x = -2 shows it was placed at bay 0.
        shop.posTarGetBay[0].position = new Vector3(-2, 0, 0);
        Assert.Equal(0.5f, shop.binhtick[0].fillAmount);
        Drop(shop, boxes, 0);
        Engine.Run(0.4f);
        Drop(shop, boxes, 1);
        Engine.Run(0.12f);
        Assert.Equal(-2f, GameObject.FindWithTag("Star2").transform.position.x);
        // With 0.5 progress, vase 0 stops at half and its tick empties; vase 1 is still empty 0.12
        // s after its drop and full 0.4 s later.
        Assert.Equal((0.5f, 0f, 0f), (shop.binhhoa[0].fillAmount, shop.binhtick[0].fillAmount, shop.binhhoa[1].fillAmount));
        Engine.Run(0.4f);
        Assert.Equal((1f, 0f), (shop.binhhoa[1].fillAmount, shop.binhtick[1].fillAmount));
        Engine.Run(1.6f);
        Drop(shop, boxes, 2);
        Engine.Run(2.02f);
        // One id was short of 1, so the mood is "buon", there is no effect, dc stays false and
        // hoa3 keeps 0.5.
        Assert.Equal("buon", Mood(shop));
        Engine.Run(1f);
        Assert.True(shop.DailogKetqua.activeSelf);
        Assert.False(shop.DailogKetqua.GetComponent<DaiLogKetQua>().perfect);
        Assert.False(shop.effectvui.activeSelf);
        Assert.False(Khack.dc);
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("hoa3"));
    }

    [Fact]
    public void WithNoProgressTheBunchesLockAndTheSadDialogShows()
    {
        // At zero progress the bunch colliders start disabled. A non-looping "buon" plays by 1 s,
        // and the dialog appears between 1 and 2 s.
        var (shop, _) = Shop(0, 0, 0);
        foreach (var bunch in shop.bohoa) Assert.False(bunch.GetComponent<Collider2D>().enabled);
        Engine.Run(1f);
        Assert.Equal("buon", Mood(shop));
        Assert.False(shop.khack[1].GetComponent<SkeletonAnimation>().loop);
        Assert.False(shop.DailogKetqua.activeSelf);
        Engine.Run(1f);
        Assert.True(shop.DailogKetqua.activeSelf);
        Assert.False(shop.DailogKetqua.GetComponent<DaiLogKetQua>().perfect);
    }

    [Fact]
    public void PerfectResultPaysTheRewardThenOffersTheBackButton()
    {
        Sound();
        // The coin total starts at 50 and the reward is 100, so 150 is expected.
        var coin = Coins(50);
        DaiLogKetQua.soxudccong = 100;
        var dialog = Dialog(false);
        dialog.perfect = true;
        dialog.gameObject.SetActive(true);
        // At 0.98 s the reward text shows but the count is still 50. By 1.02 s the saved total and
        // display read 150.
        Engine.Run(0.98f);
        Assert.True(dialog.hoanthanh.activeSelf);
        Assert.Equal("100", dialog.CoinAdd.text);
        Assert.Equal(50, ControllerCoin.CountCoin);
        Engine.Run(0.04f);
        Assert.Equal(150, PlayerPrefs.GetInt("tongtien"));
        Assert.Equal("150", coin.showCoin.text);
        Assert.False(dialog.btback.activeSelf);
        // btback appears by 2.02 s, as hoanthanh hides.
        Engine.Run(1f);
        Assert.True(dialog.btback.activeSelf);
        Assert.False(dialog.hoanthanh.activeSelf);

        // After the first Escape, backra loads no level. After a second Escape, it loads "Select".
        Input.PressKey(KeyCode.Escape);
        Engine.Run(0.02f);
        dialog.backra();
        Assert.Null(Application.loadedLevelName);
        Input.PressKey(KeyCode.Escape);
        Engine.Run(0.02f);
        dialog.backra();
        Assert.Equal("Select", Application.loadedLevelName);
    }

    [Fact]
    public void ResultShortOfPerfectShowsOnlyTheBackButton()
    {
        Sound();
        Coins(50);
        DaiLogKetQua.soxudccong = 100;
        // perfect keeps its default false here. By 1.1 s only the back path is offered, and 3.1 s
        // in the saved total is still 50.
        var dialog = Dialog(true);
        Engine.Run(1.1f);
        Assert.True(dialog.kohoanthanh.activeSelf);
        Assert.False(dialog.hoanthanh.activeSelf);
        Assert.True(dialog.btback.activeSelf);
        Engine.Run(2f);
        Assert.Equal(50, PlayerPrefs.GetInt("tongtien"));
    }
}
