using UnityEngine;

/// <summary>
/// Same as the plot 4 controller but for plot 5: keys "sttSV5.x", "hoatrongdat5" and index 4.
/// </summary>
public class CsCtrollerDatChon5 : MonoBehaviour {
	/****************************************
	mảng đất
	*******************************************/
	public GameObject[] Lohoa;//mảng lo hoa
	public GameObject[] cachoa;//mảng hoa trong từng lỗ

	
	/// <summary>
	/// Static, so it is shared by every instance of this class and rewritten from saved data on
	/// each Start.
	/// </summary>
	public static bool trangthai;
	/// <summary>
	/// Filled from sttSave; its length bounds the copy loop and must not exceed sttSave's.
	/// </summary>
	public int[] stt;//lu tinh hinh game kiem tra
	public int[] sttSave;//lay tinh hinh game luu trong may
	
	private GameObject nhomDat;
	public Sprite[] anhdat;
	
	public Sprite[] loaihoa;
	public int idloaihoa;//id hoa
	public GameObject BangChonHoa;

	void Start () {
		idloaihoa =PlayerPrefs.GetInt("hoatrongdat5");//lay tinh hinh game luu trong may
		//dem luu so luong hoa trong dat

		sttSave[0]=PlayerPrefs.GetInt("sttSV5.0");//lay tinh hinh game luu trong may
		// A key that was never saved reads as 0, which leaves the plot unbought.
		sttSave[1]=PlayerPrefs.GetInt("sttSV5.1");//lay tinh hinh game luu trong may
		sttSave[2]=PlayerPrefs.GetInt("sttSV5.2");//lay tinh hinh game luu trong may
		sttSave[3]=PlayerPrefs.GetInt("sttSV5.3");//lay tinh hinh game luu trong may
		sttSave[4]=PlayerPrefs.GetInt("sttSV5.4");//lay tinh hinh game luu trong may
		sttSave[5]=PlayerPrefs.GetInt("sttSV5.5");//lay tinh hinh game luu trong may
		sttSave[6]=PlayerPrefs.GetInt("sttSV5.6");//lay tinh hinh game luu trong may
		sttSave[7]=PlayerPrefs.GetInt("sttSV5.7");//lay tinh hinh game luu trong may
		
		// Only the first bed's saved value decides ownership: 2 or more means bought.
		if(sttSave[0]>=2){
			trangthai=true;//khi dat se luu cho false ,,thanh true
		}else{
			trangthai=false;
		}

		for(int i=0;i<stt.Length;i++){
			stt[i]=sttSave[i];//gan so luong hoa cua tung lo hoa
		}
		// The 0.02 second delay lets Awake and the bed components finish setup before statuses are
		// shown.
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
				// The saved flower id must be a valid index into loaihoa or this line throws.
				cachoa[i].GetComponent<SpriteRenderer>().sprite=loaihoa[idloaihoa];
				
			}
			GetComponent<SpriteRenderer>().sprite=anhdat[1];
		}
	}
	
	void Awake(){
		// The first child is the bed group, shown only once the plot is bought.
		nhomDat=gameObject.transform.GetChild(0).gameObject;
	}
	
	void OnMouseDown(){
		ControllerSound.sound.Amthanh1(0);
		if(trangthai==false){//neu chua mua moi trường thì se xổ bảng mua hạt ra
			BangChonHoa.SetActive(true);
			// Zero-based index, so plot 5 is stored as 4.
			ControllerGame.indexdat=4;
		}else if(trangthai==true){//nếu đã có đọi rồi thì sẽ load sang mod thu hoạch'
			ControllerLoaiHoa.mahoa=idloaihoa;//gan maf hạt tur trong may ra ngogofi
			// The following static assignments still take effect because the scene change happens
			// at the end of the frame.
			Application.LoadLevel("ThuHoach");
			ControllerGame.indexdat=4;

			for(int i=0;i<stt.Length;i++){
				stt[i]=PlayerPrefs.GetInt("sttSV5."+i);//a bed that regrew in this load has saved its new state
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
