/*
 * A click plays a sound, destroys hd if it is set, and stops the Animator. It then blocks further
 * clicks, squashes the button and restores it, shows load for two seconds and loads the SelectDat
 * scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class BtSelectMan : MonoBehaviour 
{
	public GameObject load;
 public GameObject hd;
	
	
	void OnMouseDown()
	{
	  if(GetComponent<Collider2D>().enabled)
		{	
			ControllerSound.sound.Amthanh1(1);
			GetComponent<SpriteRenderer>().sortingLayerName=null;
      if(hd!=null)
			{
        Destroy(hd.gameObject);
			}
			GetComponent<Collider2D>().enabled=false;
			GetComponent<Animator>().enabled=false;
      iTween.ScaleTo(transform.gameObject, iTween.Hash("scale",new Vector3(0.8f,0.8f,0f),"time", 0.1f, "easetype", iTween.EaseType.linear));
	    StartCoroutine(loadthoi());
		}
	}
    IEnumerator loadthoi()
    {
      yield return new WaitForSeconds(0.1f);
      iTween.ScaleTo(transform.gameObject, iTween.Hash("scale",new Vector3(1f,1f,0f),"time", 0.1f, "easetype", iTween.EaseType.linear));
      yield return new WaitForSeconds(0.1f);
      load.SetActive(true);
      yield return new WaitForSeconds(2.0f);
      Application.LoadLevel("SelectDat");
    }
}
