/*
 * Drives garden plot 2. Start loads the saved flower type and eight bed states under the "2" keys.
 * A delayed checktinhhinhdat shows the empty sprite, or activates the beds, passes each state to
 * CsQuanLiTungLo and applies the flower sprite. Tapping an empty plot opens the flower picker.
 * Tapping a planted plot sets plot index 1, the flower type and the bed states in static fields
 * and loads "ThuHoach".
 */
using UnityEngine;

public class CsCtrollerDatChon2 : MonoBehaviour {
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
		idloaihoa = PlayerPrefs.GetInt("hoatrongdat2");
		
		sttSave [0] =  PlayerPrefs.GetInt("sttSV2.0");
		sttSave [1] =  PlayerPrefs.GetInt("sttSV2.1");
		sttSave [2] =  PlayerPrefs.GetInt("sttSV2.2");
		sttSave [3] =  PlayerPrefs.GetInt("sttSV2.3");
		sttSave [4] =  PlayerPrefs.GetInt("sttSV2.4");
		sttSave [5] =  PlayerPrefs.GetInt("sttSV2.5");
		sttSave [6] =  PlayerPrefs.GetInt("sttSV2.6");
		sttSave [7] =  PlayerPrefs.GetInt("sttSV2.7");
		// Bed 0 alone decides the state; with no save it reads 0, so the plot starts empty.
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
			// Only the planted branch activates the bed group; the empty branch leaves the group
			// as the scene set it.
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
			BangChonHoa.SetActive (true);
			// Index 1 is plot 2 minus one, matching the other plot classes.
			ControllerGame.indexdat = 1;
		} 
		else if (trangthai) 
		{
			ControllerLoaiHoa.mahoa = idloaihoa;
			Application.LoadLevel ("ThuHoach");
			ControllerGame.indexdat = 1;
			// A bed that regrew in this load has saved its new state since Start.
			for(int f = 0 ; f<stt.Length ; f++)
			{
				stt[f] = PlayerPrefs.GetInt("sttSV2." + f);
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
