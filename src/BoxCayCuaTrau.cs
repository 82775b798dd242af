/*
 * While xongdat stays in this trigger, it fades in and thanhtime rises by tocdo on each physics
 * step. At a full bar, it removes chaphann, plays Star2, stops ConTrauDat being dragged and sets
 * its Spine animation to dungim. One second later it removes ObjSandat, empties the bar and shows
 * buocdaoho.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class BoxCayCuaTrau : MonoBehaviour
 {
	GameObject effectXog;
	public float tocdo=0.003f;
	public GameObject chaphann,ConTrauDat,posEffect,backchuyen,buocdaoho,ObjSandat;
	public Image thanhtime;
	bool dc;
  // Use this for initialization
	
	void Start ()
  {
	 	backchuyen.SetActive(false);
    effectXog=Resources.Load("Star2",typeof(GameObject)) as GameObject;	
	}
	
	
    
	void OnTriggerStay2D(Collider2D other)
	{	if(other.gameObject.name=="xongdat")
     {
      Color cc= other.GetComponent<SpriteRenderer>().color;
      cc.a+=tocdo+0.0045f;
      thanhtime.GetComponent<Image>().fillAmount+=tocdo;
      other.GetComponent<SpriteRenderer>().color=cc;
       if(!dc)
        {
				   // fillAmount is clamped to 1. With the default tocdo of 0.003, the bar reads 1
				   // after about 334 steps.
				   if(thanhtime.GetComponent<Image>().fillAmount==1f)
           {
			       Destroy(other.GetComponent<Collider2D>());
               // dc keeps the completion from repeating, and destroying the other collider stops
               // the trigger callbacks.
               dc=true;
            Destroy(chaphann.gameObject);
            Instantiate(effectXog, posEffect.transform.position, Quaternion.identity);
            ConTrauDat.GetComponent<Collider2D>().enabled=false;
            ConTrauDat.GetComponent<KeoTrauSan>().keo=false;
            ConTrauDat.GetComponent<SkeletonAnimation>().AnimationName="dungim";          
            backchuyen.SetActive(true);
			      StartCoroutine(chuyenbuoc());
           }
        }
	   }
	}
	IEnumerator chuyenbuoc()
	{yield return new WaitForSeconds(1.0f);
	  Destroy(ObjSandat.gameObject);
	  thanhtime.GetComponent<Image>().fillAmount=0;
	  buocdaoho.SetActive(true);
	}
}
