/*
 * Runs a guide unless the PlayerPrefs key "xong" is 1. It first disables the Button and Collider2D
 * of every objclock entry. Over a timed sequence it then plays "vuive" on NhanVat and shows a chat
 * frame whose textchat cycles through two textshow sprites. Finally it raises oDat's sorting
 * order, enables oDat's collider and shows tayhd. Nothing here calls Traboxx, so until something
 * does, the objclock entries stay disabled.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class HdChonDat : MonoBehaviour 
{
	public GameObject NhanVat;
	public GameObject khungchat;
	public GameObject textchat;
	public GameObject oDat;
	public GameObject tayhd;
	public Sprite[] textshow;
	public GameObject canvas;
	public int dchd;
	public GameObject[] objclock;
	// Use this for initialization
	void Start () 
	{
		dchd=PlayerPrefs.GetInt("xong");
		// Only 0 and 1 are handled; any other stored value leaves the object in place with nothing
		// started.
		if(dchd==1)
		{
			Destroy(gameObject);
		}
		else if(dchd==0)
		{
		StartCoroutine(batdau());

			// Both components are checked for null, so an entry may carry a Button, a Collider2D
			// or both.
			for(int i=0;i<objclock.Length;i++)
			{
				if(objclock[i].GetComponent<Button>()!=null)
				{
					objclock[i].GetComponent<Button>().enabled=false;
				}
				if(objclock[i].GetComponent<Collider2D>()!=null)
				{
					objclock[i].GetComponent<Collider2D>().enabled=false;
				}
			}
		}
	}

	IEnumerator batdau()
	{
		canvas.GetComponent<Canvas>().sortingLayerName=null;
		// The waits add up to 8.2 s (1+0.5+2+2+2+0.5+0.2) before tayhd appears.
		yield return new WaitForSeconds(1f);
		ControllerSound.sound.cuoi();
		ControllerSound.sound.Amthanh1(2);
		NhanVat.GetComponent<SkeletonAnimation>().AnimationName="vuive";
		iTween.ScaleTo(khungchat.gameObject,iTween.Hash("scale",new Vector3(154,154,0 ),"time",0.5f,"easetype",iTween.EaseType.easeOutBounce));
		yield return new WaitForSeconds(0.5f);
		textchat.SetActive(true);
		yield return new WaitForSeconds(2f);
		textchat.GetComponent<SpriteRenderer>().sprite=textshow[0];
		yield return new WaitForSeconds(2f);
		textchat.GetComponent<SpriteRenderer>().sprite=textshow[1];
		yield return new WaitForSeconds(2f);
		iTween.ScaleTo(khungchat.gameObject,iTween.Hash("scale",new Vector3(0,0,0 ),"time",0.5f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		oDat.GetComponent<SpriteRenderer>().sortingOrder=35;
		oDat.GetComponent<Collider2D>().enabled=true;
		yield return new WaitForSeconds(0.2f);
		gameObject.GetComponent<Collider2D>().enabled=false;
		tayhd.SetActive(true);
	}

	public void Traboxx()
	{
        for(int i=0;i<objclock.Length;i++)
        {
            if(objclock[i].GetComponent<Button>()!=null)
            {
                objclock[i].GetComponent<Button>().enabled=true;
            }
            if(objclock[i].GetComponent<Collider2D>()!=null)
            {
                objclock[i].GetComponent<Collider2D>().enabled=true;
            }
        }

	}
}
