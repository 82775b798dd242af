/*
 * Start bounces noidung up to full scale. A click disables the collider, squashes this button to
 * 0.9 and back over 0.2 seconds, then destroys boxThongBaoHt.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BtXHetTien : MonoBehaviour 
{  
 public GameObject boxThongBaoHt;
 public GameObject noidung;
	// Use this for initialization
	void Start () 
  {
		iTween.ScaleTo(noidung.gameObject,iTween.Hash("scale",new Vector3(1f,1f,0f), "time",0.5f, "easetype", iTween.EaseType.easeOutBounce));
	}
	
	void OnMouseDown()
  {
		if(GetComponent<Collider2D>().enabled)
    {
      // Disabling the collider first means one click starts tiep only once.
      GetComponent<Collider2D>().enabled=false;
			iTween.ScaleTo(transform.gameObject, iTween.Hash("scale",new Vector3(0.9f,0.9f,0f),"time", 0.1f, "easetype", iTween.EaseType.linear));
		 StartCoroutine(tiep());
    }
	}
	
	IEnumerator tiep()
	{ yield return new WaitForSeconds(0.1f);
    iTween.ScaleTo(transform.gameObject, iTween.Hash("scale",new Vector3(1f,1f,0f),"time", 0.1f, "easetype", iTween.EaseType.linear));
    yield return new WaitForSeconds(0.1f);
    Destroy(boxThongBaoHt.gameObject);
	  }
}
