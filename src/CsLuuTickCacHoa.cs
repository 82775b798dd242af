/*
 * Loads twenty saved floats under the keys "hoa0" to "hoa19" from PlayerPrefs into the ticktick
 * array. It copies each one into the matching static th0 to th19, which other scripts can read
 * without a reference, and publishes itself through the static luuhoatick. Nothing here writes the
 * values back to PlayerPrefs.
 */
using UnityEngine;

public class CsLuuTickCacHoa : MonoBehaviour
{
    /// <summary>
    /// Set in Start, so it stays null until this component's Start has run, and a later instance
    /// overwrites it.
    /// </summary>
    public static CsLuuTickCacHoa luuhoatick;
    public static float th0;
    public static float th1;
    public static float th2;
    public static float th3;
    public static float th4;
    public static float th5;
    public static float th6;
    public static float th7;
    public static float th8;
    public static float th9;
    public static float th10;
    public static float th11;
    public static float th12;
    public static float th13;
    public static float th14;
    public static float th15;
    public static float th16;
    public static float th17;
    public static float th18;
    public static float th19;
    /// <summary>
    /// Must already hold at least 20 elements before Start. Otherwise the first out-of-range index
    /// throws, and the later entries and all th copies are left unset.
    /// </summary>
    public float[] ticktick;
    // Use this for initialization
    void Start()
    {
        luuhoatick = this;
        // A key that was never saved reads as 0.
        ticktick[0] = PlayerPrefs.GetFloat("hoa0");
        ticktick[1] = PlayerPrefs.GetFloat("hoa1");
        ticktick[2] = PlayerPrefs.GetFloat("hoa2");
        ticktick[3] = PlayerPrefs.GetFloat("hoa3");
        ticktick[4] = PlayerPrefs.GetFloat("hoa4");
        ticktick[5] = PlayerPrefs.GetFloat("hoa5");
        ticktick[6] = PlayerPrefs.GetFloat("hoa6");
        ticktick[7] = PlayerPrefs.GetFloat("hoa7");
        ticktick[8] = PlayerPrefs.GetFloat("hoa8");
        ticktick[9] = PlayerPrefs.GetFloat("hoa9");
        ticktick[10] = PlayerPrefs.GetFloat("hoa10");
        ticktick[11] = PlayerPrefs.GetFloat("hoa11");
        ticktick[12] = PlayerPrefs.GetFloat("hoa12");
        ticktick[13] = PlayerPrefs.GetFloat("hoa13");
        ticktick[14] = PlayerPrefs.GetFloat("hoa14");
        ticktick[15] = PlayerPrefs.GetFloat("hoa15");
        ticktick[16] = PlayerPrefs.GetFloat("hoa16");
        ticktick[17] = PlayerPrefs.GetFloat("hoa17");
        ticktick[18] = PlayerPrefs.GetFloat("hoa18");
        ticktick[19] = PlayerPrefs.GetFloat("hoa19");

        // The statics are snapshots taken once here; later edits to ticktick do not change them.
        th0 = ticktick[0];
        th1 = ticktick[1];
        th2 = ticktick[2];
        th3 = ticktick[3];
        th4 = ticktick[4];
        th5 = ticktick[5];
        th6 = ticktick[6];
        th7 = ticktick[7];
        th8 = ticktick[8];
        th9 = ticktick[9];
        th10 = ticktick[10];
        th11 = ticktick[11];
        th12 = ticktick[12];
        th13 = ticktick[13];
        th14 = ticktick[14];
        th15 = ticktick[15];
        th16 = ticktick[16];
        th17 = ticktick[17];
        th18 = ticktick[18];
        th19 = ticktick[19];
    }
}
