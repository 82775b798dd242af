using UnityEngine;

/// <summary>
/// Plot 8 controller: keys "sttSV8.x", "hoatrongdat8", index 7.
/// </summary>
public class CsCtrollerDatChon8 : MonoBehaviour {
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
		idloaihoa =PlayerPrefs.GetInt("hoatrongdat8");//lay tinh hinh game luu trong may
		//dem luu so luong hoa trong dat

		sttSave[0]=PlayerPrefs.GetInt("sttSV8.0");//lay tinh hinh game luu trong may
		// An absent key reads as 0, which means unbought.
		sttSave[1]=PlayerPrefs.GetInt("sttSV8.1");//lay tinh hinh game luu trong may
		sttSave[2]=PlayerPrefs.GetInt("sttSV8.2");//lay tinh hinh game luu trong may
		sttSave[3]=PlayerPrefs.GetInt("sttSV8.3");//lay tinh hinh game luu trong may
		sttSave[4]=PlayerPrefs.GetInt("sttSV8.4");//lay tinh hinh game luu trong may
		sttSave[5]=PlayerPrefs.GetInt("sttSV8.5");//lay tinh hinh game luu trong may
		sttSave[6]=PlayerPrefs.GetInt("sttSV8.6");//lay tinh hinh game luu trong may
		sttSave[7]=PlayerPrefs.GetInt("sttSV8.7");//lay tinh hinh game luu trong may
		
		// Only the first bed counts: a value of 2 or more marks the plot bought.
		if(sttSave[0]>=2){
			trangthai=true;//khi dat se luu cho false ,,thanh true
		}else{
			trangthai=false;
		}
		for(int i=0;i<stt.Length;i++){
			stt[i]=sttSave[i];//gan so luong hoa cua tung lo hoa
		}
		// Deferred so Awake and the child components have run first.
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
				// idloaihoa must be a valid index into loaihoa.
				cachoa[i].GetComponent<SpriteRenderer>().sprite=loaihoa[idloaihoa];
				
			}
			GetComponent<SpriteRenderer>().sprite=anhdat[1];
		}
	}
	
	void Awake(){
		// The first child holds the beds, hidden until purchase.
		nhomDat=gameObject.transform.GetChild(0).gameObject;
	}
	
	void OnMouseDown(){
		ControllerSound.sound.Amthanh1(0);
		if(trangthai==false){//neu chua mua moi trường thì se xổ bảng mua hạt ra
			BangChonHoa.SetActive(true);
			// Zero-based: plot 8 becomes 7.
			ControllerGame.indexdat=7;
		}else if(trangthai==true){//nếu đã có đọi rồi thì sẽ load sang mod thu hoạch'
			ControllerLoaiHoa.mahoa=idloaihoa;//gan maf hạt tur trong may ra ngogofi
			// The scene switch happens at the end of the frame, so the statics below still carry
			// over.
			Application.LoadLevel("ThuHoach");
			ControllerGame.indexdat=7;

			for(int i=0;i<stt.Length;i++){
				stt[i]=PlayerPrefs.GetInt("sttSV8."+i);//a bed that regrew in this load has saved its new state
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
