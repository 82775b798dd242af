/*
 * Lets the player clear a plot for 15 coins. A tap checks the balance and either plays a press
 * animation and opens the confirm popup, or shows the out-of-coins box. no() closes the popup and
 * re-arms the tap. yes() resets every plot slot in ControllerGame, charges the coins and starts
 * chapnhanui, which plays the effects, calls GuiSo, removes the ground and loads the SelectDat
 * scene.
 */
using UnityEngine;
using System.Collections;

public class BtMayUiDat : MonoBehaviour {
	public GameObject effectCayQuoc;
	public GameObject GroundHoDat, popUpXeUi;
	public GameObject btGieoHat;
	public GameObject btmohat;
	public Transform dat;
	GameObject effectxong;
	GameObject boxHetTien;
	void Start () {
		//load truoc effect
		effectxong = Resources.Load("EffectXongjdo",typeof(GameObject))as GameObject;
		boxHetTien = Resources.Load ("BoxHetTien", typeof(GameObject)) as GameObject;
	}	
	void OnMouseDown(){
		// The collider works as a lock: it is disabled while the popup is up and only no() turns
		// it back on, so a confirmed clear can't be started twice.
		if (GetComponent<Collider2D> ().enabled == true) {
			ControllerSound.sound.Amthanh1 (0);
			if(ControllerCoin.CountCoin>=15){
				GetComponent<Collider2D>().enabled = false;
				iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(.6f,.6f,0), "time", 0.1f, "easetype", iTween.EaseType.linear));
				StartCoroutine(tiepde());
			}else{
				ControllerSound.sound.Amthanh1 (1);
				Instantiate (boxHetTien, new Vector3 (0, 0, -3), Quaternion.identity);
			}
		}

	}
	IEnumerator tiepde(){
		yield return new WaitForSeconds(0.1f);
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(.7f,.7f,0), "time", 0.1f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.1f);
		popUpXeUi.SetActive (true);
	}
	public void no(){
		ControllerSound.sound.Amthanh1 (0);
		popUpXeUi.SetActive (false);
		GetComponent<Collider2D> ().enabled = true;
	}
	public void yes(){
		ControllerSound.sound.Amthanh1 (0); 
		//reset lai 
		ControllerGame.s0 = 0;
		ControllerGame.s1 = 0;
		ControllerGame.s2 = 0;
		ControllerGame.s3 = 0;
		ControllerGame.s4 = 0;
		ControllerGame.s5 = 0;
		ControllerGame.s6 = 0;
		ControllerGame.s7 = 0;
		btGieoHat.GetComponent<BtGieoHat> ().enabled = false;
		Destroy (btmohat.gameObject);
		// With 20 coins the balance drops to 5; the 15-coin check in OnMouseDown ran before the
		// popup opened.
		ControllerCoin.CountCoin = ControllerCoin.CountCoin -15;
		ControllerCoin.coin.showra ();
		popUpXeUi.SetActive (false);
		StartCoroutine (chapnhanui ());
	}
	/// <summary>
	/// The sequence takes about 5.4 s: the first effect after 0.1 s, GuiSo and ground removal 1 s
	/// later, the finish effect after another 3.3 s, then the scene change 1 s after that.
	/// </summary>
	IEnumerator chapnhanui(){
		yield return new WaitForSeconds(0.1f);
		Instantiate (effectCayQuoc, dat.position, Quaternion.identity);
		yield return new WaitForSeconds(1f);
		ControllerGame.dkGame.GuiSo ();
		Destroy (GroundHoDat.gameObject);
		yield return new WaitForSeconds(3.3f);
		Instantiate(effectxong,dat.position,Quaternion.identity);
		yield return new WaitForSeconds(1f);
		Application.LoadLevel("SelectDat");

	}
}
