/*
 * Plays a scripted intro. nam and nu bounce into place, and a chat frame grows and shows two text
 * objects in turn before shrinking. After that, btVuon is moved 3.1 lower on z, put on the Canvas
 * sorting layer, and tayhd is shown. The static xong marks the intro as done, so later loads of
 * the scene in the same run destroy this object at Start. Being static, xong is not saved across
 * launches.
 */
using UnityEngine;
using System.Collections;

public class HdBanDau : MonoBehaviour {

	public GameObject nam;
	public GameObject nu;
	public GameObject khungchat;
	public GameObject btVuon;
	public GameObject textHd1;
	public GameObject texthd2;
	public GameObject tayhd;
	public Transform posNam;
	public Transform posNu;
	public Sprite textshow;
	public static bool xong;
	// Use this for initialization
	void Start () {
		if(xong)
		{
			Destroy(gameObject);
		}
		else if(!xong)
		{
		iTween.MoveTo(nam.gameObject,iTween.Hash("position",posNam.position,"time",0.5f,"easetype",iTween.EaseType.easeOutBounce));
		StartCoroutine(chaychay());
		}
	}
	
	IEnumerator chaychay()
	{
		// The waits add up to 7.3 s (0.3+0.5+0.5+2+2+1+1) before btVuon and tayhd are changed.
		yield return new WaitForSeconds(0.3f);
		ControllerSound.sound.Amthanh2(0);
		iTween.MoveTo(nu.gameObject,iTween.Hash("position",posNu.position,"time",0.5f,"easetype",iTween.EaseType.easeOutBounce));
		yield return new WaitForSeconds(0.5f);
		ControllerSound.sound.cuoi();
		iTween.ScaleTo(khungchat.gameObject,iTween.Hash("scale",new Vector3(112,112,0 ),"time",0.3f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		textHd1.SetActive(true);
		yield return new WaitForSeconds(2f);
		khungchat.SetActive(false);
		texthd2.SetActive(true);
		yield return new WaitForSeconds(2f);
		texthd2.SetActive(false);
		// textHd1 is reused with the textshow sprite for the last message.
		textHd1.GetComponent<SpriteRenderer>().sprite=textshow;
		khungchat.SetActive(true);
		yield return new WaitForSeconds(1f);
		iTween.ScaleTo(khungchat.gameObject,iTween.Hash("scale",new Vector3(0,0,0 ),"time",0.3f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(1f);
		btVuon.transform.position=new Vector3(btVuon.transform.position.x,btVuon.transform.position.y,btVuon.transform.position.z-3.1f);
		btVuon.GetComponent<SpriteRenderer>().sortingLayerName="Canvas";
		tayhd.SetActive(true);
		xong=true;
	}
}
