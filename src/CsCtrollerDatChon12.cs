/*
 * Drives garden plot 12. Start restores the saved flower type and eight bed states under the "12"
 * keys. After a short delay, checktinhhinhdat swaps the plot sprite and, when the plot is planted,
 * shows each bed's state and flower. Tapping opens the flower picker for an empty plot. Tapping a
 * planted plot stores plot index 11, the flower type and the bed states in static fields, then
 * loads "ThuHoach".
 */
using UnityEngine;

public class CsCtrollerDatChon12 : MonoBehaviour {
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
		idloaihoa = PlayerPrefs.GetInt("hoatrongdat12");
		
		sttSave [0] =  PlayerPrefs.GetInt("sttSV12.0");
		sttSave [1] =  PlayerPrefs.GetInt("sttSV12.1");
		sttSave [2] =  PlayerPrefs.GetInt("sttSV12.2");
		sttSave [3] =  PlayerPrefs.GetInt("sttSV12.3");
		sttSave [4] =  PlayerPrefs.GetInt("sttSV12.4");
		sttSave [5] =  PlayerPrefs.GetInt("sttSV12.5");
		sttSave [6] =  PlayerPrefs.GetInt("sttSV12.6");
		sttSave [7] =  PlayerPrefs.GetInt("sttSV12.7");
		// The planted check uses bed 0 alone; for example, saved states 2,0,0,0,0,0,0,0 still
		// count as planted.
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
		// The delay means checktinhhinhdat runs after Start returns rather than inside it.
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
			BangChonHoa.SetActive (true);
			// The plot index is the plot number minus one: 11 for plot 12.
			ControllerGame.indexdat = 11;
		} 
		else if (trangthai) 
		{
			ControllerLoaiHoa.mahoa = idloaihoa;
			Application.LoadLevel ("ThuHoach");
			ControllerGame.indexdat = 11;
			// A bed that regrew in this load has saved its new state since Start.
			for(int f = 0 ; f<stt.Length ; f++)
			{
				stt[f] = PlayerPrefs.GetInt("sttSV12." + f);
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
