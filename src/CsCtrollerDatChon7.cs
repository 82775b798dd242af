using UnityEngine;

/// <summary>
/// Plot 7 controller: keys "sttSV7.x", "hoatrongdat7", index 6.
/// </summary>
public class CsCtrollerDatChon7 : MonoBehaviour {
	/****************************************
	mảng đất
	*******************************************/
	public GameObject[] Lohoa;//mảng lo hoa
	public GameObject[] cachoa;//mảng hoa trong từng lỗ

	
	/// <summary>
	/// Shared by all instances of this class and rewritten on every Start.
	/// </summary>
	public static bool trangthai;
	/// <summary>
	/// Copied from sttSave; its length must not exceed sttSave's.
	/// </summary>
	public int[] stt;//lu tinh hinh game kiem tra
	public int[] sttSave;//lay tinh hinh game luu trong may

	private GameObject nhomDat;
	public Sprite[] anhdat;

	public Sprite[] loaihoa;
	public int idloaihoa;//id hoa
	public GameObject BangChonHoa;

	void Start () {
		idloaihoa =PlayerPrefs.GetInt("hoatrongdat7");//lay tinh hinh game luu trong may
		//dem luu so luong hoa trong dat

		sttSave[0]=PlayerPrefs.GetInt("sttSV7.0");//lay tinh hinh game luu trong may
		// An unsaved key yields 0, so the plot reads as not bought.
		sttSave[1]=PlayerPrefs.GetInt("sttSV7.1");//lay tinh hinh game luu trong may
		sttSave[2]=PlayerPrefs.GetInt("sttSV7.2");//lay tinh hinh game luu trong may
		sttSave[3]=PlayerPrefs.GetInt("sttSV7.3");//lay tinh hinh game luu trong may
		sttSave[4]=PlayerPrefs.GetInt("sttSV7.4");//lay tinh hinh game luu trong may
		sttSave[5]=PlayerPrefs.GetInt("sttSV7.5");//lay tinh hinh game luu trong may
		sttSave[6]=PlayerPrefs.GetInt("sttSV7.6");//lay tinh hinh game luu trong may
		sttSave[7]=PlayerPrefs.GetInt("sttSV7.7");//lay tinh hinh game luu trong may
		
		// Bought only when the first bed's saved value is 2 or more.
		if(sttSave[0]>=2){
			trangthai=true;//khi dat se luu cho false ,,thanh true
		}else{
			trangthai=false;
		}
		for(int i=0;i<stt.Length;i++){
			stt[i]=sttSave[i];//gan so luong hoa cua tung lo hoa
		}
		// The 0.02 second delay runs this after Awake and the bed setup.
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
				// An out-of-range saved flower id throws here.
				cachoa[i].GetComponent<SpriteRenderer>().sprite=loaihoa[idloaihoa];
				
			}
			GetComponent<SpriteRenderer>().sprite=anhdat[1];
		}
	}
	
	void Awake(){
		// The first child is the bed group, enabled only when the plot is bought.
		nhomDat=gameObject.transform.GetChild(0).gameObject;
	}
	
	void OnMouseDown(){
		ControllerSound.sound.Amthanh1(0);
		if(trangthai==false){//neu chua mua moi trường thì se xổ bảng mua hạt ra
			BangChonHoa.SetActive(true);
			// Zero-based: plot 7 becomes 6.
			ControllerGame.indexdat=6;
		}else if(trangthai==true){//nếu đã có đọi rồi thì sẽ load sang mod thu hoạch'
			ControllerLoaiHoa.mahoa=idloaihoa;//gan maf hạt tur trong may ra ngogofi
			// The statics set after this call still apply, since the load completes at the end of
			// the frame.
			Application.LoadLevel("ThuHoach");
			ControllerGame.indexdat=6;
			for(int i=0;i<stt.Length;i++){
				stt[i]=PlayerPrefs.GetInt("sttSV7."+i);//a bed that regrew in this load has saved its new state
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
