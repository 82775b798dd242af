/*
 * Drives garden plot 10. Start loads its saved flower type and eight bed states from PlayerPrefs.
 * A delayed checktinhhinhdat then either shows the empty sprite, or activates the bed group,
 * passes each bed's state to its CsQuanLiTungLo and paints every flower with the saved type. A tap
 * opens the flower picker when the plot is empty; otherwise it sets plot index 9 with the flower
 * and bed values and loads "ThuHoach".
 */
using UnityEngine;

public class CsCtrollerDatChon10 : MonoBehaviour {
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
		idloaihoa = PlayerPrefs.GetInt("hoatrongdat10");
		
		sttSave [0] =  PlayerPrefs.GetInt("sttSV10.0");
		sttSave [1] =  PlayerPrefs.GetInt("sttSV10.1");
		sttSave [2] =  PlayerPrefs.GetInt("sttSV10.2");
		sttSave [3] =  PlayerPrefs.GetInt("sttSV10.3");
		sttSave [4] =  PlayerPrefs.GetInt("sttSV10.4");
		sttSave [5] =  PlayerPrefs.GetInt("sttSV10.5");
		sttSave [6] =  PlayerPrefs.GetInt("sttSV10.6");
		sttSave [7] =  PlayerPrefs.GetInt("sttSV10.7");
		// Only bed 0 decides the state: an unsaved key reads 0 and leaves the plot empty, while a
		// saved 2 marks it planted.
		if(sttSave[0]>=2)
		{
			trangthai = true ;
		}
		else
		{
			trangthai = false;
		}
		// stt may not be longer than sttSave, and OnMouseDown reads stt[0] through stt[7], so both
		// arrays need eight entries.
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
			ControllerGame.indexdat = 9;
		} 
		else if (trangthai) 
		{
			ControllerLoaiHoa.mahoa = idloaihoa;
			Application.LoadLevel ("ThuHoach");
			ControllerGame.indexdat = 9;
			// A bed that regrew in this load has saved its new state since Start.
			for(int f = 0 ; f<stt.Length ; f++)
			{
				stt[f] = PlayerPrefs.GetInt("sttSV10." + f);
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
