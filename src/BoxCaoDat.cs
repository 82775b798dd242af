/*
 * While xongdat stays in this trigger, each physics step fades it in and fills thanhtime by tocdo.
 * When the bar is full, it removes chaphann, plays Star2, stops the caicaodat tool and enables
 * backchuyen. One second later it empties the bar, removes ObjSandat and shows buocdaoho.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class BoxCaoDat : MonoBehaviour 
{
	private GameObject effectXog;
	public float tocdo=0.003f;
	public GameObject chaphann,caicaodat,posEffect,backchuyen,buocdaoho,ObjSandat;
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
      // Alpha rises faster than the bar. With the default tocdo of 0.003, alpha climbs by 0.0075
      // per step and reaches 1 after about 134 steps, while the bar needs about 334.
      cc.a+=tocdo+0.0045f;
      thanhtime.GetComponent<Image>().fillAmount+=tocdo;
      other.GetComponent<SpriteRenderer>().color=cc;
       if(!dc)
        {
				   // fillAmount is clamped to 1, so repeated additions eventually make it read
				   // exactly 1.
				   if(thanhtime.GetComponent<Image>().fillAmount==1f)
           {
			       Destroy(other.GetComponent<Collider2D>());
               // dc, together with destroying the other collider, keeps the completion steps from
               // running more than once.
               dc=true;
            Destroy(chaphann.gameObject);
            Instantiate(effectXog, posEffect.transform.position, Quaternion.identity);
            Destroy(caicaodat.GetComponent<Collider2D>());
            caicaodat.GetComponent<Animator>().enabled=false;
            caicaodat.GetComponent<KeoCaoDat>().keo=false;
            backchuyen.SetActive(true);
			      StartCoroutine(chuyenbuoc());
           }
        }
	   }
	}
	
	IEnumerator chuyenbuoc()
	{yield return new WaitForSeconds(1.0f);
		thanhtime.GetComponent<Image>().fillAmount=0;
	  Destroy(ObjSandat.gameObject);
	  buocdaoho.SetActive(true);
	}
}
