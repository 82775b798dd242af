/*
 * On every fifth physics step that BoxBatCay stays in this trigger, a datcaylen clod is spawned
 * under cha and thanhdo grows by tocdolam. When the bar is full, the xeng tool is silenced and
 * stopped, Star2 plays, and this trigger and its particle loop end. The next stage appears after
 * two and three seconds, and then the dirt objects are removed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class BoxCay : MonoBehaviour 
{
	int dem;
	public float tocdolam=0.03f;
	GameObject datcaylen,effectxong,cucdatroi;
	public GameObject chuyenman1,xeng,ObjDoPhan,odat2,ObjCha,cha,poseffectxong;
	public Image thanhdo;
	public Sprite maudat2;
  // Use this for initialization
	void Start () 
  {
	 	datcaylen=Resources.Load("datcaylen",typeof(GameObject)) as GameObject;
   	effectxong=Resources.Load("Star2",typeof(GameObject)) as GameObject;
	 	cucdatroi=gameObject.transform.GetChild(0).gameObject;
	}
	
	
	void OnTriggerStay2D(Collider2D other)
	{if(other.gameObject.name=="BoxBatCay")
     {dem++;
      // With the default tocdolam of 0.03, the clamped bar reaches 1 on the 34th spawn, which is
      // 170 trigger steps.
      if(dem==5)
	     {dem=0;
       GameObject go=Instantiate(datcaylen, transform.position, Quaternion.identity) as GameObject;
	     go.gameObject.transform.SetParent(cha.transform);
	     thanhdo.GetComponent<Image>().fillAmount+=tocdolam;
	     if(thanhdo.GetComponent<Image>().fillAmount==1)
		      {
		      xeng.GetComponent<AudioSource>().enabled=false;
		      Instantiate(effectxong, poseffectxong.transform.position, Quaternion.identity);
		      GetComponent<Collider2D>().enabled=false;
		      GetComponent<ParticleSystem>().loop=false;
		      xeng.GetComponent<Collider2D>().enabled=false;
		       // xeng may carry an Animator, a Spine SkeletonAnimation or both, so each is checked
		       // before it is used.
		       if(xeng.GetComponent<Animator>()!=null)
				    {
					    xeng.GetComponent<Animator>().enabled=false;
				    }
		        if(xeng.GetComponent<SkeletonAnimation>()!=null)
				    {
					    xeng.GetComponent<SkeletonAnimation>().AnimationName="boidat2";
				    }
          cucdatroi.SetActive(false);	
         StartCoroutine(chuyennao());
		      }
	     }
     }
	}
	
	IEnumerator chuyennao()
	{yield return new WaitForSeconds(2.0f);
     chuyenman1.SetActive(true);
	   yield return new WaitForSeconds(1.0f);
	   ObjDoPhan.SetActive(true);
	   odat2.GetComponent<SpriteRenderer>().sprite=maudat2;
	  // The bar is reset before cha and ObjCha are destroyed, so it starts empty when it is shown
	  // again.
	  thanhdo.GetComponent<Image>().fillAmount=0;
	  Destroy(cha.gameObject);
    Destroy(ObjCha.gameObject);
	}
	

}
