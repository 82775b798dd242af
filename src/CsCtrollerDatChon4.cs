using UnityEngine;

/// <summary>
/// One garden plot on the plot-selection screen; it restores eight saved bed values under keys
/// "sttSV4.0".."sttSV4.7" and the flower id under "hoatrongdat4".
/// </summary>
public class CsCtrollerDatChon4 : MonoBehaviour {
	/****************************************
	mảng đất
	*******************************************/
	public GameObject[] Lohoa;//mảng lo hoa
	public GameObject[] cachoa;//mảng hoa trong từng lỗ

	
	/// <summary>
	/// Static, so every instance of this class shares one bought flag; it is rewritten from saved
	/// data on each Start.
	/// </summary>
	public static bool trangthai;
	/// <summary>
	/// Copied from sttSave in Start; its length bounds the copy loop, so it must not exceed
	/// sttSave's length (eight entries are written).
	/// </summary>
	public int[] stt;//lu tinh hinh game kiem tra
	public int[] sttSave;//lay tinh hinh game luu trong may
	
	private GameObject nhomDat;
	public Sprite[] anhdat;
	
	public Sprite[] loaihoa;
	public int idloaihoa;//id hoa
	public GameObject BangChonHoa;

	void Start () {
		idloaihoa =PlayerPrefs.GetInt("hoatrongdat4");//lay tinh hinh game luu trong may
		//dem luu so luong hoa trong dat

		sttSave[0]=PlayerPrefs.GetInt("sttSV4.0");//lay tinh hinh game luu trong may
		// A key never saved reads as 0, so a fresh install shows the plot as unbought.
		sttSave[1]=PlayerPrefs.GetInt("sttSV4.1");//lay tinh hinh game luu trong may
		sttSave[2]=PlayerPrefs.GetInt("sttSV4.2");//lay tinh hinh game luu trong may
		sttSave[3]=PlayerPrefs.GetInt("sttSV4.3");//lay tinh hinh game luu trong may
		sttSave[4]=PlayerPrefs.GetInt("sttSV4.4");//lay tinh hinh game luu trong may
		sttSave[5]=PlayerPrefs.GetInt("sttSV4.5");//lay tinh hinh game luu trong may
		sttSave[6]=PlayerPrefs.GetInt("sttSV4.6");//lay tinh hinh game luu trong may
		sttSave[7]=PlayerPrefs.GetInt("sttSV4.7");//lay tinh hinh game luu trong may
		
		// Only the first bed decides whether the plot counts as bought: a saved value of 2 or more
		// marks it owned, 0 or 1 does not.
		if(sttSave[0]>=2){
			trangthai=true;//khi dat se luu cho false ,,thanh true
		}else{
			trangthai=false;
		}
		
		for(int i=0;i<stt.Length;i++){
			stt[i]=sttSave[i];//gan so luong hoa cua tung lo hoa
		}
		// Deferred by 0.02 seconds, after Awake has cached nhomDat, so the bed components get
		// their status after their own setup.
		Invoke("checktinhhinhdat",0.02f);
	}
	
	//KIEM TRA TINH HINH DAT 
	void checktinhhinhdat(){
		if(trangthai==false){//nếu đất đó chưa được mua hoac chua tui thir hien thi anh 1
			GetComponent<SpriteRenderer>().sprite=anhdat[0];
		}else{
			nhomDat.SetActive(true);
			for(int i=0;i<Lohoa.Length;i++){//nếu đất đó được mua thì thì hien thi anh mo kiem tra tinh hinh game cua cac lo hoa
				Lohoa[i].GetComponent<CsQuanLiTungLo>().showStatus(stt[i]);
			}
			for(int i=0;i<cachoa.Length;i++){
				// idloaihoa indexes loaihoa directly, so a saved id outside the sprite array
				// throws here.
				cachoa[i].GetComponent<SpriteRenderer>().sprite=loaihoa[idloaihoa];
				
			}
			GetComponent<SpriteRenderer>().sprite=anhdat[1];
		}
	}
	
	void Awake(){
		// The plot's first child holds the beds; it stays hidden until the plot is bought.
		nhomDat=gameObject.transform.GetChild(0).gameObject;
	}
	
	/// <summary>
	/// Tapping an unbought plot opens seed selection; a bought one loads the harvest scene and
	/// hands its state over through statics.
	/// </summary>
	void OnMouseDown(){
		ControllerSound.sound.Amthanh1(0);
		if(trangthai==false){//neu chua mua moi trường thì se xổ bảng mua hạt ra
			BangChonHoa.SetActive(true);
			// Zero-based plot index: this plot 4 is stored as 3.
			ControllerGame.indexdat=3;
		}else if(trangthai==true){//nếu đã có đọi rồi thì sẽ load sang mod thu hoạch'
			ControllerLoaiHoa.mahoa=idloaihoa;//gan maf hạt tur trong may ra ngogofi
			// The statics set after this call still reach the harvest scene, because LoadLevel
			// only switches scenes at the end of the frame.
			Application.LoadLevel("ThuHoach");
			ControllerGame.indexdat=3;

			for(int i=0;i<stt.Length;i++){
				stt[i]=PlayerPrefs.GetInt("sttSV4."+i);//a bed that regrew in this load has saved its new state
			}
			ControllerGame.s0=stt[0];
			ControllerGame.s1=stt[1];
			ControllerGame.s2=stt[2];
			ControllerGame.s3=stt[3];
			ControllerGame.s4=stt[4];
			ControllerGame.s5=stt[5];
			ControllerGame.s6=stt[6];
			ControllerGame.s7=stt[7];
		}
	}


}
