/*
 * Back button for the harvest scene. A click plays a sound and disables the collider and animator
 * so it cannot fire twice. It then calls ControllerGame.dkGame.GuiSo() and loads the SelectDat
 * scene after 0.2 seconds and a full-screen ad.
 */
using UnityEngine;
using System.Collections;

public class BackVeChonDat_ThuHoack : MonoBehaviour {
	public static BackVeChonDat_ThuHoack backra;
	private int dem;
	private GameObject hd;
	
	
	
	
	
	// Use this for initialization
	void Start () {
		hd =gameObject.transform.GetChild(0).gameObject;
		backra=this;
	}
	public void demhoa(){
		dem++;
		// Activates the first child only on the eighth call to demhoa, not on later ones.
		if(dem==8){
			hd.SetActive(true);
		}
	}
	
	void OnMouseDown () {
		if(GetComponent<Collider2D>().enabled==true){
			ControllerSound.sound.Amthanh1(0);
			GetComponent<Collider2D>().enabled=false;
			GetComponent<Animator>().enabled=false;
			ControllerGame.dkGame.GuiSo();
		
			StartCoroutine(loadveVuon());
		}
	}
	IEnumerator loadveVuon(){
		
		yield return new WaitForSeconds(0.2f);
		/************quang cao quay lai vuon(1)*****************/
		MyAdvertisement.ShowFullNormal();
		Application.LoadLevel("SelectDat");
	}
}
