/*
 * Draggable watering can. A press starts the looping spray, sound, boxtuoi and the optional hd
 * object, then tilts and shrinks the can. A drag moves it with the pointer. Release stops the loop
 * and tweens the can back to posStart, and tralai makes it usable again.
 */
using UnityEngine;
using System.Collections;

public class BinhTuoiHoaThuHoach : MonoBehaviour {
	public GameObject hd;
	public GameObject boxtuoi;
	public GameObject backnut;
	
	private Vector2 offset;
	private Vector3 posStart;
	private bool keo;
	private GameObject nuoc;
	
	
	// Use this for initialization
	void Start () {
		nuoc =gameObject.transform.GetChild(0).gameObject;
	}
	
	
	void OnMouseDown () {
		if(GetComponent<Collider2D>().enabled==true){
			ControllerSound.sound.Amthanh1(0);
			nuoc.GetComponent<AudioSource>().enabled=true;
			if(hd!=null){
				hd.SetActive(true);
			}
			nuoc.SetActive(true);
			nuoc.GetComponent<ParticleSystem>().Play();
			nuoc.GetComponent<ParticleSystem>().loop=true;
			boxtuoi.SetActive(true);
			backnut.GetComponent<Animator>().enabled=false;
			keo=true;
			posStart=transform.position;
			// Keeps the grab point under the pointer so the can does not jump so that its centre
			// sits on the cursor.
			offset=transform.position-Camera.main.ScreenToWorldPoint(Input.mousePosition);
			
			iTween.RotateTo(transform.gameObject,iTween.Hash("rotation",new Vector3(0,0,32),"time",0.3f,"easetype",iTween.EaseType.linear));
			iTween.ScaleTo(transform.gameObject,iTween.Hash("scale",new Vector3(0.8f,0.8f,0),"time",0.3f,"easetype",iTween.EaseType.linear));
		}
	}
	
	void OnMouseDrag(){
		if(keo==true){
			Vector2 mousepos=Camera.main.ScreenToWorldPoint(Input.mousePosition);
			transform.position=new Vector2(mousepos.x,mousepos.y)+offset;
		}
	}
	void OnMouseUp(){
		
		if(keo==true){
			ControllerSound.sound.Amthanh1(1);
			if(hd!=null){
				hd.SetActive(false);
			}
			nuoc.GetComponent<AudioSource>().enabled=false;
			
			// Turning looping off lets the particles already emitted finish instead of cutting the
			// spray off at once.
			nuoc.GetComponent<ParticleSystem>().loop=false;
			keo=false;
			// Blocks a new press while the can tweens home; tralai re-enables it after 0.3
			// seconds, the same length as the tweens.
			GetComponent<Collider2D>().enabled=false;
			boxtuoi.SetActive(false);

			iTween.MoveTo(transform.gameObject,iTween.Hash("position",posStart,"time",0.3f,"easetype",iTween.EaseType.linear));
			iTween.RotateTo(transform.gameObject,iTween.Hash("rotation",new Vector3(0,0,0),"time",0.3f,"easetype",iTween.EaseType.linear));
			iTween.ScaleTo(transform.gameObject,iTween.Hash("scale",new Vector3(0.6f,0.6f,0),"time",0.3f,"easetype",iTween.EaseType.linear));
			StartCoroutine(tralai());
		}
	}
	IEnumerator tralai(){
		yield return new WaitForSeconds(0.3f);
		backnut.GetComponent<Animator>().enabled=true;
		GetComponent<Collider2D>().enabled=true;
	}

}
