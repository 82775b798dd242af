/*
 * Start slides ng and the logo into place, plays an opening sound and a laugh, and bounces the
 * button to full scale before it enables the collider. A click grants starting coins, squashes the
 * button and restores it over 0.2 seconds, then loads the Select scene.
 */
using UnityEngine;
using System.Collections;

public class BtPLaycs : MonoBehaviour 
{
	public GameObject logo,ng;
	public Transform posTarGet,posng;
	
	void Start () 
  {
    iTween.MoveTo(ng.gameObject,iTween.Hash("position",posng.position,"time",0.8f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(logo.gameObject,iTween.Hash("position",posTarGet.position,"time",1.0f,"easetype",iTween.EaseType.easeOutBounce));
    StartCoroutine(xuognut());
	}
	
  IEnumerator xuognut()
  {
    yield return new WaitForSeconds(0.1f);
		ControllerSound.sound.Amthanh1(0);
    yield return new WaitForSeconds(0.9f);
		ControllerSound.sound.cuoi();
  	iTween.ScaleTo(transform.gameObject, iTween.Hash("scale",new Vector3(1,1,1f),"time", 0.8f, "easetype", iTween.EaseType.easeOutBounce));
    yield return new WaitForSeconds(0.8f);
    // The collider is only enabled here, so clicks are ignored until the one-second intro has
    // finished.
    GetComponent<Collider2D>().enabled=true;
  }
	void OnMouseDown()
  {
		if(GetComponent<Collider2D>().enabled)
		  {
				// Only a balance of exactly zero receives the 1500-coin grant, so returning with
				// coins left adds nothing.
				if(ControllerCoin.CountCoin==0)
			    { 
            ControllerCoin.CountCoin+=1500;
		  	    ControllerCoin.coin.showra();
          }
				GetComponent<Collider2D>().enabled=false;
				GetComponent<AudioSource>().Play();
				iTween.ScaleTo(gameObject, iTween.Hash("scale",new Vector3(0.8f,0.8f,0f),"time", 0.1f, "easetype", iTween.EaseType.linear));
				StartCoroutine(vaoman());
			}
	}
  IEnumerator vaoman()
  {
    yield return new WaitForSeconds(0.1f);
    iTween.ScaleTo(gameObject, iTween.Hash("scale",new Vector3(1f,1f,0f),"time", 0.1f, "easetype", iTween.EaseType.linear));
    yield return new WaitForSeconds(0.1f);
    Application.LoadLevel("Select");
  }
}
