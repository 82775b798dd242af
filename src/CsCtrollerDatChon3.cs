/*
 * Drives garden plot 3. Start loads the saved flower type and eight bed states under the "3" keys
 * and copies them into stt. After a short delay, checktinhhinhdat draws either the empty plot or
 * the planted beds and flowers. A tap opens the flower picker when the plot is empty. Otherwise it
 * passes plot index 2, the flower type and the bed states in static fields and loads "ThuHoach".
 */
using UnityEngine;

public class CsCtrollerDatChon3 : MonoBehaviour {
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
		idloaihoa = PlayerPrefs.GetInt("hoatrongdat3");
		
		sttSave [0] =  PlayerPrefs.GetInt("sttSV3.0");
		sttSave [1] =  PlayerPrefs.GetInt("sttSV3.1");
		sttSave [2] =  PlayerPrefs.GetInt("sttSV3.2");
		sttSave [3] =  PlayerPrefs.GetInt("sttSV3.3");
		sttSave [4] =  PlayerPrefs.GetInt("sttSV3.4");
		sttSave [5] =  PlayerPrefs.GetInt("sttSV3.5");
		sttSave [6] =  PlayerPrefs.GetInt("sttSV3.6");
		sttSave [7] =  PlayerPrefs.GetInt("sttSV3.7");
		// A saved bed-0 value of 2 or more marks the plot planted; a missing key gives 0, which
		// means empty.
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
		// The refresh is delayed through Invoke, so it runs after Start has finished.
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
			// Index 2 is plot 3 minus one.
			ControllerGame.indexdat = 2;
		} 
		else if (trangthai) 
		{
			ControllerLoaiHoa.mahoa = idloaihoa;
			Application.LoadLevel ("ThuHoach");
			ControllerGame.indexdat = 2;
			// A bed that regrew in this load has saved its new state since Start.
			for(int f = 0 ; f<stt.Length ; f++)
			{
				stt[f] = PlayerPrefs.GetInt("sttSV3." + f);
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
