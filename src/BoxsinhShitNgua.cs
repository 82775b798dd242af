/*
 * On every fifth physics step that BoxBatCay stays in this trigger, a phanbon prefab is spawned
 * under chashit and thanhdo grows by 0.03. At a full bar, it shows xongdatt, plays Star2, disables
 * odat, stops the KeoConNgua on xoshitt and calls its xong. One second later it empties the bar,
 * shows ObjSanDat and removes objDoshit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class BoxsinhShitNgua : MonoBehaviour 
{

	int dem;
  GameObject datcaylen,effectXong;
  public Image thanhdo;
  public GameObject backchuyen,xoshitt,ObjSanDat,odat,xongdatt,objDoshit,chashit,posEffectxong;
 // Use this for initialization
	void Start ()
 {
	backchuyen.SetActive(false);
	datcaylen=Resources.Load("phanbon",typeof(GameObject)) as GameObject;
	
	 effectXong=Resources.Load("Star2",typeof(GameObject)) as GameObject;
	
	}
	
	
	
	void OnTriggerStay2D(Collider2D other)
	{if(other.gameObject.name=="BoxBatCay")
     {
      dem++;
     // At 0.03 per spawn, the clamped bar reads 1 on the 34th spawn, after 170 trigger steps.
     if(dem==5)
	       {dem=0;
        GameObject go=Instantiate(datcaylen, transform.position, Quaternion.identity) as GameObject;
		go.gameObject.transform.SetParent(chashit.transform);
		thanhdo.GetComponent<Image>().fillAmount+=0.03f;
		if(thanhdo.GetComponent<Image>().fillAmount==1)
		   {
			   xongdatt.SetActive(true);
			Instantiate(effectXong, posEffectxong.transform.position, Quaternion.identity);
		   odat.GetComponent<Collider2D>().enabled=false;
		   backchuyen.SetActive(true);
		   xoshitt.GetComponent<KeoConNgua>().keo=false;
		   Destroy(xoshitt.GetComponent<Collider2D>());
		   xoshitt.GetComponent<KeoConNgua>().xong();
		   StartCoroutine(chuyenthoi());
		   }
        } 
     }
	}
	IEnumerator chuyenthoi()
	{yield return new WaitForSeconds(1.0f);
		thanhdo.GetComponent<Image>().fillAmount=0;
		ObjSanDat.SetActive(true);
	  Destroy(objDoshit.gameObject);
	}

}
