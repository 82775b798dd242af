/*
 * Handles one cuttable flower. When the scissors' boxcat trigger enters it, the flower plays a
 * sound, counts the cut through BackVeChonDat_ThuHoack and marks its plot slot as 3 in
 * ControllerGame. It then disables its collider and flies and spins to the target for the current
 * flower type. Half a second later TickHoa shows that target, destroys the flower and adds one
 * eighth to the type's saved progress and colour bar.
 */
using UnityEngine;
using System.Collections;

public class CsBongHoa : MonoBehaviour {
	/// <summary>
	/// Indexed by flower type, so it needs an entry for every mahoa value in use.
	/// </summary>
	public GameObject[] psotarget;
	int idlamviec;
	/// <summary>
	/// Plot slot 0–7 written by chonsochuyen; any other value leaves every slot unchanged.
	/// </summary>
	public int so;

	public GameObject hdVeVuon;
	// Use this for initialization
	void Start () {
		// Read once, so the flight target and the progress bar both use the type chosen when the
		// scene started.
		idlamviec = ControllerLoaiHoa.mahoa;
	}
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.name == "boxcat") {
			ControllerSound.sound.Amthanh1 (2);
			BackVeChonDat_ThuHoack.backra.demhoa ();
			//lưu lại ở dat or xa 
			chonsochuyen(so);
			// Disabled before the 0.5 s flight, so a second pass of the blades can't count the
			// same flower twice.
			GetComponent<Collider2D> ().enabled = false;
			iTween.MoveTo(transform.gameObject, iTween.Hash("position", psotarget[idlamviec].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));	
			//bay duoc rotaiton duoc
			iTween.RotateTo (transform.gameObject, iTween.Hash ("rotation",new Vector3(0,180,720),"time",0.5f,"easetype",iTween.EaseType.linear));
			StartCoroutine(baybay());
		}
	}
	/// <summary>
	/// Waits for the 0.5 s move and rotate tweens to finish before the target is revealed.
	/// </summary>
	IEnumerator baybay(){
		yield return new WaitForSeconds(0.5f);
		TickHoa (idlamviec);
	}
	/// <summary>
	/// 3 marks the slot as cut. Indexhat writes 2 when a seed blooms, and BtMayUiDat resets all
	/// slots to 0 when a plot is cleared.
	/// </summary>
	void chonsochuyen(int vitridcchon){
		switch (vitridcchon) {
		case 0:
			ControllerGame.s0 = 3;
			break;
		case 1:
			ControllerGame.s1 = 3;
			break;
		case 2:
			ControllerGame.s2 = 3;
			break;
		case 3:
			ControllerGame.s3 = 3;
			break;
		case 4:
			ControllerGame.s4 = 3;
			break;
		case 5:
			ControllerGame.s5 = 3;
			break;
		case 6:
			ControllerGame.s6 = 3;
			break;
		case 7:
			ControllerGame.s7 = 3;
			break;
		}
	}

	//dieu kien win	de show hoa ra ngoai
	void TickHoa(int idhoa){
		psotarget[ControllerLoaiHoa.mahoa].SetActive (true);
		// Unity destroys the object at the end of the frame, so the switch below still runs.
		Destroy (this.gameObject);
		// Each case stops at 1: from 0 the value goes 0.125, 0.25 and on to 1.0 in eight cuts, and
		// a ninth cut is ignored. The bar index passed to selectMau must match the table in
		// ControllerTickMauHoa.showtick; for example, type 0 fills bar 2 and type 17 fills bar 0.
		switch (idhoa) {
		case 0:
			if (CsLuuTickCacHoa.th0 < 1f) {
				ControllerTickMauHoa.tickdiem.selectMau (2);
				CsLuuTickCacHoa.th0 += 0.125f;
				// Saved under "hoa" plus the type number, so the value survives a restart.
				PlayerPrefs.SetFloat ("hoa0", CsLuuTickCacHoa.th0);
			}
			break;
		case 1:
			if (CsLuuTickCacHoa.th1 < 1f) {
				ControllerTickMauHoa.tickdiem.selectMau (4);
				CsLuuTickCacHoa.th1 += 0.125f;
				PlayerPrefs.SetFloat ("hoa1", CsLuuTickCacHoa.th1);
			}
			break;
		case 2:
			if (CsLuuTickCacHoa.th2 < 1f) {
				ControllerTickMauHoa.tickdiem.selectMau (3);
				CsLuuTickCacHoa.th2 += 0.125f;
				PlayerPrefs.SetFloat ("hoa2", CsLuuTickCacHoa.th2);
			}
			break;
		case 3:
			if (CsLuuTickCacHoa.th3 < 1f) {
				ControllerTickMauHoa.tickdiem.selectMau (6);
				CsLuuTickCacHoa.th3 += 0.125f;
				PlayerPrefs.SetFloat ("hoa3", CsLuuTickCacHoa.th3);
			}
			break;
		case 4:
			if (CsLuuTickCacHoa.th4 < 1f) {
				ControllerTickMauHoa.tickdiem.selectMau (5);
				CsLuuTickCacHoa.th4 += 0.125f;
				PlayerPrefs.SetFloat ("hoa4", CsLuuTickCacHoa.th4);
			}
			break;
		case 5:
			if (CsLuuTickCacHoa.th5 < 1f) {
				ControllerTickMauHoa.tickdiem.selectMau (1);
				CsLuuTickCacHoa.th5 += 0.125f;
				PlayerPrefs.SetFloat ("hoa5", CsLuuTickCacHoa.th5);
			}
			break;
		case 6:
			if (CsLuuTickCacHoa.th6 < 1f) {
				ControllerTickMauHoa.tickdiem.selectMau (5);
				CsLuuTickCacHoa.th6 += 0.125f;
				PlayerPrefs.SetFloat ("hoa6", CsLuuTickCacHoa.th6);
			}
			break;
		case 7:
			if (CsLuuTickCacHoa.th7 < 1f) {
				ControllerTickMauHoa.tickdiem.selectMau (1);
				CsLuuTickCacHoa.th7 += 0.125f;
				PlayerPrefs.SetFloat ("hoa7", CsLuuTickCacHoa.th7);
			}
			break;
		case 8:
			if (CsLuuTickCacHoa.th8 < 1f) {
				ControllerTickMauHoa.tickdiem.selectMau (6);
				CsLuuTickCacHoa.th8 += 0.125f;
				PlayerPrefs.SetFloat ("hoa8", CsLuuTickCacHoa.th8);
			}
			break;
		case 9:
			if (CsLuuTickCacHoa.th9 < 1f) {
				ControllerTickMauHoa.tickdiem.selectMau (6);
				CsLuuTickCacHoa.th9 += 0.125f;
				PlayerPrefs.SetFloat ("hoa9", CsLuuTickCacHoa.th9);
			}
			break;
		case 10:
			if (CsLuuTickCacHoa.th10 < 1f) {
				ControllerTickMauHoa.tickdiem.selectMau (4);
				CsLuuTickCacHoa.th10 += 0.125f;
				PlayerPrefs.SetFloat ("hoa10", CsLuuTickCacHoa.th10);
			}
			break;
		case 11:
			if (CsLuuTickCacHoa.th11 < 1f) {
				ControllerTickMauHoa.tickdiem.selectMau (4);
				CsLuuTickCacHoa.th11 += 0.125f;
				PlayerPrefs.SetFloat ("hoa11", CsLuuTickCacHoa.th11);
			}
			break;
		case 12:
			if (CsLuuTickCacHoa.th12 < 1f) {
				ControllerTickMauHoa.tickdiem.selectMau (5);
				CsLuuTickCacHoa.th12 += 0.125f;
				PlayerPrefs.SetFloat ("hoa12", CsLuuTickCacHoa.th12);
			}
			break;
		case 13:
			if (CsLuuTickCacHoa.th13 < 1f) {
				ControllerTickMauHoa.tickdiem.selectMau (6);
				CsLuuTickCacHoa.th13 += 0.125f;
				PlayerPrefs.SetFloat ("hoa13", CsLuuTickCacHoa.th13);
			}
			break;
		case 14:
			if (CsLuuTickCacHoa.th14 < 1f) {
				ControllerTickMauHoa.tickdiem.selectMau (6);
				CsLuuTickCacHoa.th14 += 0.125f;
				PlayerPrefs.SetFloat ("hoa14", CsLuuTickCacHoa.th14);
			}
			break;
		case 15:
			if (CsLuuTickCacHoa.th15 < 1f) {
				ControllerTickMauHoa.tickdiem.selectMau (6);
				CsLuuTickCacHoa.th15 += 0.125f;
				PlayerPrefs.SetFloat ("hoa15", CsLuuTickCacHoa.th15);
			}
			break;
		case 16:
			if (CsLuuTickCacHoa.th16 < 1f) {
				ControllerTickMauHoa.tickdiem.selectMau (2);
				CsLuuTickCacHoa.th16 += 0.125f;
				PlayerPrefs.SetFloat ("hoa16", CsLuuTickCacHoa.th16);
			}
			break;
		case 17:
			if (CsLuuTickCacHoa.th17 < 1f) {
				ControllerTickMauHoa.tickdiem.selectMau (0);
				CsLuuTickCacHoa.th17 += 0.125f;
				PlayerPrefs.SetFloat ("hoa17", CsLuuTickCacHoa.th17);
			}
			break;
		case 18:
			if (CsLuuTickCacHoa.th18 < 1f) {
				ControllerTickMauHoa.tickdiem.selectMau (2);
				CsLuuTickCacHoa.th18 += 0.125f;
				PlayerPrefs.SetFloat ("hoa18", CsLuuTickCacHoa.th18);
			}
			break;
		case 19:
			if (CsLuuTickCacHoa.th19 < 1f) {
				ControllerTickMauHoa.tickdiem.selectMau (3);
				CsLuuTickCacHoa.th19 += 0.125f;
				PlayerPrefs.SetFloat ("hoa19", CsLuuTickCacHoa.th19);
			}
			break;
		}
	}
}
