/*
 * Drives garden plot 1. Start reads the saved flower type and eight bed states from PlayerPrefs,
 * and a delayed checktinhhinhdat draws the plot either empty or planted. A tap on an empty plot
 * opens the flower picker. A tap on a planted plot stores the flower type, plot index 0 and bed
 * states in static fields and loads the "ThuHoach" scene. Awake caches child 0 before Start, so
 * the refresh can activate it.
 */
using UnityEngine;

public class CsCtrollerDatChon1 : MonoBehaviour {
	public GameObject[] Lohoa;
	public GameObject[] cachoa;
	/// <summary>
	/// Static, so it is shared by every instance of this class and kept across scene loads; only
	/// bed 0's saved value sets it.
	/// </summary>
	public static bool trangthai;
	public int[] stt ;
	public int[]  sttSave;
	GameObject nhomDat;
	public Sprite[] anhdat;
	public Sprite[] loaihoa ;
	public int idloaihoa;
	public GameObject BangChonHoa;
    public GameObject hd;
    public GameObject nhanvat;
    public GameObject canvas;

    void Start ()
	{
        idloaihoa = PlayerPrefs.GetInt("hoatrongdat1");

        sttSave [0] =  PlayerPrefs.GetInt("sttSV1.0");
		sttSave [1] =  PlayerPrefs.GetInt("sttSV1.1");
		sttSave [2] =  PlayerPrefs.GetInt("sttSV1.2");
		sttSave [3] =  PlayerPrefs.GetInt("sttSV1.3");
		sttSave [4] =  PlayerPrefs.GetInt("sttSV1.4");
		sttSave [5] =  PlayerPrefs.GetInt("sttSV1.5");
		sttSave [6] =  PlayerPrefs.GetInt("sttSV1.6");
		sttSave [7] =  PlayerPrefs.GetInt("sttSV1.7");
		// A missing key reads as 0, so a fresh save stays empty; a saved value of 2 or more for
		// bed 0 marks the plot planted.
		if(sttSave[0]>=2)
		{
			trangthai = true ;
		}
		else
		{
			trangthai = false;
		}
		for(int f = 0 ; f<stt.Length ; f++)
		{
			stt[f] = sttSave[f] ;
		}
		// The refresh runs at least 0.02 seconds later through Invoke, not inside Start itself.
		Invoke ("checktinhhinhdat", 0.02f);
		
	}
	
	void checktinhhinhdat()
	{
		if(!trangthai)
		{
			GetComponent<SpriteRenderer> ().sprite = anhdat [0];
		}
		else
		{
			nhomDat.SetActive (true);
			for (int i = 0; i < Lohoa.Length; i++) 
			{
				Lohoa [i].GetComponent<CsQuanLiTungLo> ().showStatus (stt [i]);
			}
			for (int k = 0; k < cachoa.Length; k++) 
			{
				cachoa [k].GetComponent<SpriteRenderer> ().sprite = loaihoa[idloaihoa];
			}
			GetComponent<SpriteRenderer> ().sprite = anhdat [1];
		}
	}
	void Awake()
	{
		nhomDat = gameObject.transform.GetChild(0).gameObject;
	}
	void OnMouseDown()
	{
        ControllerSound.sound.Amthanh1(0);

        if (!trangthai) 
		{
            if (hd != null)
            {
                hd.GetComponent<HdChonDat>().dchd = 1;
                hd.GetComponent<HdChonDat>().Traboxx();
                PlayerPrefs.SetInt("xong", 1);
                canvas.GetComponent<Canvas>().sortingLayerName = "Canvas";
                // Once hd is destroyed, the null check fails on later taps, so this block runs at
                // most once per scene load.
                Destroy(hd.gameObject);
                GetComponent<SpriteRenderer>().sortingOrder = 0;
            }
            BangChonHoa.SetActive (true);
			ControllerGame.indexdat = 0;
		} 
		else if (trangthai) 
		{
			ControllerLoaiHoa.mahoa = idloaihoa;
			Application.LoadLevel ("ThuHoach");
			ControllerGame.indexdat = 0;
			// A bed that regrew in this load has saved its new state since Start.
			for(int f = 0 ; f<stt.Length ; f++)
			{
				stt[f] = PlayerPrefs.GetInt("sttSV1." + f);
			}
			ControllerGame.s0 = stt [0];
			ControllerGame.s1 = stt [1];
			ControllerGame.s2 = stt [2];
			ControllerGame.s3 = stt [3];
			ControllerGame.s4 = stt [4];
			ControllerGame.s5 = stt [5];
			ControllerGame.s6 = stt [6];
			ControllerGame.s7 = stt [7];
		}
	}
}
