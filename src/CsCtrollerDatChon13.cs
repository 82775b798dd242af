/*
 * Drives garden plot 13. Start reads the saved flower type and eight bed states under the "13"
 * keys into sttSave and copies them into stt. A delayed checktinhhinhdat renders the plot empty,
 * or renders it planted with bed states and flower sprites. A tap on an empty plot opens the
 * flower picker. A tap on a planted plot passes plot index 12, the flower type and the bed states
 * through static fields and loads "ThuHoach".
 */
using UnityEngine;

public class CsCtrollerDatChon13 : MonoBehaviour {
	public GameObject[] Lohoa;
	public GameObject[] cachoa;
	public static bool trangthai;
	public int[] stt ;
	public int[]  sttSave;
	GameObject nhomDat;
	public Sprite[] anhdat;
	public Sprite[] loaihoa ;
	public int idloaihoa;
	public GameObject BangChonHoa;

	void Start ()
	{
		idloaihoa = PlayerPrefs.GetInt("hoatrongdat13");
		
		sttSave [0] =  PlayerPrefs.GetInt("sttSV13.0");
		sttSave [1] =  PlayerPrefs.GetInt("sttSV13.1");
		sttSave [2] =  PlayerPrefs.GetInt("sttSV13.2");
		sttSave [3] =  PlayerPrefs.GetInt("sttSV13.3");
		sttSave [4] =  PlayerPrefs.GetInt("sttSV13.4");
		sttSave [5] =  PlayerPrefs.GetInt("sttSV13.5");
		sttSave [6] =  PlayerPrefs.GetInt("sttSV13.6");
		sttSave [7] =  PlayerPrefs.GetInt("sttSV13.7");
		// Unsaved keys read 0, leaving the plot empty; a bed-0 value of 2 or more makes it
		// planted.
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
			// Lohoa[i] receives stt[i], so Lohoa may hold no more objects than stt.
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
			BangChonHoa.SetActive (true);
			// The plot index is the plot number minus one: 12 for plot 13.
			ControllerGame.indexdat = 12;
		} 
		else if (trangthai) 
		{
			ControllerLoaiHoa.mahoa = idloaihoa;
			Application.LoadLevel ("ThuHoach");
			ControllerGame.indexdat = 12;
			// A bed that regrew in this load has saved its new state since Start.
			for(int f = 0 ; f<stt.Length ; f++)
			{
				stt[f] = PlayerPrefs.GetInt("sttSV13." + f);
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
