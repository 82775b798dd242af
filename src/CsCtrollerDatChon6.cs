using UnityEngine;

/// <summary>
/// Plot 6 controller: keys "sttSV6.x", "hoatrongdat6", index 5.
/// </summary>
public class CsCtrollerDatChon6 : MonoBehaviour {
	/****************************************
	mảng đất
	*******************************************/
	public GameObject[] Lohoa;//mảng lo hoa
	public GameObject[] cachoa;//mảng hoa trong từng lỗ

	
	/// <summary>
	/// Shared by all instances of this class; recomputed on each Start.
	/// </summary>
	public static bool trangthai;
	/// <summary>
	/// Copied from sttSave; must be no longer than sttSave.
	/// </summary>
	public int[] stt;//lu tinh hinh game kiem tra
	public int[] sttSave;//lay tinh hinh game luu trong may
	
	private GameObject nhomDat;
	public Sprite[] anhdat;
	
	public Sprite[] loaihoa;
	public int idloaihoa;//id hoa
	public GameObject BangChonHoa;

	void Start () {
		idloaihoa =PlayerPrefs.GetInt("hoatrongdat6");//lay tinh hinh game luu trong may
		//dem luu so luong hoa trong dat

		sttSave[0]=PlayerPrefs.GetInt("sttSV6.0");//lay tinh hinh game luu trong may
		// Missing keys read as 0, meaning not bought.
		sttSave[1]=PlayerPrefs.GetInt("sttSV6.1");//lay tinh hinh game luu trong may
		sttSave[2]=PlayerPrefs.GetInt("sttSV6.2");//lay tinh hinh game luu trong may
		sttSave[3]=PlayerPrefs.GetInt("sttSV6.3");//lay tinh hinh game luu trong may
		sttSave[4]=PlayerPrefs.GetInt("sttSV6.4");//lay tinh hinh game luu trong may
		sttSave[5]=PlayerPrefs.GetInt("sttSV6.5");//lay tinh hinh game luu trong may
		sttSave[6]=PlayerPrefs.GetInt("sttSV6.6");//lay tinh hinh game luu trong may
		sttSave[7]=PlayerPrefs.GetInt("sttSV6.7");//lay tinh hinh game luu trong may
		
		// Ownership hinges on the first bed alone: a value of 2 or more means bought.
		if(sttSave[0]>=2){
			trangthai=true;//khi dat se luu cho false ,,thanh true
		}else{
			trangthai=false;
		}
		for(int i=0;i<stt.Length;i++){
			stt[i]=sttSave[i];//gan so luong hoa cua tung lo hoa
		}
		// Delayed so Awake's child lookup and the bed components are ready first.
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
				// idloaihoa must lie within loaihoa's bounds.
				cachoa[i].GetComponent<SpriteRenderer>().sprite=loaihoa[idloaihoa];
				
			}
			GetComponent<SpriteRenderer>().sprite=anhdat[1];
		}
	}
	
	void Awake(){
		// The first child must be the bed group, hidden until the plot is bought.
		nhomDat=gameObject.transform.GetChild(0).gameObject;
	}
	
	void OnMouseDown(){
		ControllerSound.sound.Amthanh1(0);
		if(trangthai==false){//neu chua mua moi trường thì se xổ bảng mua hạt ra
			BangChonHoa.SetActive(true);
			// Zero-based index for plot 6.
			ControllerGame.indexdat=5;
		}else if(trangthai==true){//nếu đã có đọi rồi thì sẽ load sang mod thu hoạch'
			ControllerLoaiHoa.mahoa=idloaihoa;//gan maf hạt tur trong may ra ngogofi
			// The scene loads at the end of the frame, so the statics below are set before it
			// switches.
			Application.LoadLevel("ThuHoach");
			ControllerGame.indexdat=5;

			for(int i=0;i<stt.Length;i++){
				stt[i]=PlayerPrefs.GetInt("sttSV6."+i);//a bed that regrew in this load has saved its new state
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
