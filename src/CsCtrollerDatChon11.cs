/*
 * Drives garden plot 11. Start reads the saved flower type and eight bed states under the "11"
 * keys, and a delayed checktinhhinhdat draws the plot empty or planted from them. A tap opens the
 * flower picker when the plot is empty. Otherwise the tap stores plot index 10, the flower type
 * and the bed states in static fields and loads "ThuHoach". Awake must cache child 0 before that
 * refresh runs.
 */
using UnityEngine;

public class CsCtrollerDatChon11 : MonoBehaviour {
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
		idloaihoa = PlayerPrefs.GetInt("hoatrongdat11");
		
		sttSave [0] =  PlayerPrefs.GetInt("sttSV11.0");
		sttSave [1] =  PlayerPrefs.GetInt("sttSV11.1");
		sttSave [2] =  PlayerPrefs.GetInt("sttSV11.2");
		sttSave [3] =  PlayerPrefs.GetInt("sttSV11.3");
		sttSave [4] =  PlayerPrefs.GetInt("sttSV11.4");
		sttSave [5] =  PlayerPrefs.GetInt("sttSV11.5");
		sttSave [6] =  PlayerPrefs.GetInt("sttSV11.6");
		sttSave [7] =  PlayerPrefs.GetInt("sttSV11.7");
		// A first run with no saved keys gives 0 here, so the plot starts empty.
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
			for (int i = 0; i < Lohoa.Length; i++) 
			{
				Lohoa [i].GetComponent<CsQuanLiTungLo> ().showStatus (stt [i]);
			}
			for (int k = 0; k < cachoa.Length; k++) 
			{
				// idloaihoa indexes loaihoa directly, so a saved type outside that array's range
				// throws here.
				cachoa [k].GetComponent<SpriteRenderer> ().sprite = loaihoa[idloaihoa];
			}
			GetComponent<SpriteRenderer> ().sprite = anhdat [1];
		}
	}
	void Awake()
	{
		// Awake runs before Start, so nhomDat is already set when the delayed refresh activates
		// it.
		nhomDat = gameObject.transform.GetChild(0).gameObject;
	}
	void OnMouseDown()
	{
        ControllerSound.sound.Amthanh1(0);

        if (!trangthai) 
		{
			BangChonHoa.SetActive (true);
			ControllerGame.indexdat = 10;
		} 
		else if (trangthai) 
		{
			ControllerLoaiHoa.mahoa = idloaihoa;
			Application.LoadLevel ("ThuHoach");
			ControllerGame.indexdat = 10;
			// A bed that regrew in this load has saved its new state since Start.
			for(int f = 0 ; f<stt.Length ; f++)
			{
				stt[f] = PlayerPrefs.GetInt("sttSV11." + f);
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
