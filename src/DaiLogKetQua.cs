/*
 * A result dialog that bounces into posDailog on Start. When perfect is set, it also moves the
 * coin total to posTongCoin and shows soxudccong. After one second it spawns a Star2 effect and
 * adds soxudccong to ControllerCoin.CountCoin. Otherwise it shows only the failure object. btback
 * appears after 1 s on failure and after 2 s on success. backra plays a sound, shows an ad and
 * returns to the Select scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class DaiLogKetQua : MonoBehaviour 
{
public static DaiLogKetQua ketqua;
public GameObject hoanthanh;
public GameObject kohoanthanh;
public GameObject btback;
public GameObject tongtien;
GameObject effect;
public bool perfect;
public Text CoinAdd; 
/// <summary>
/// Static, so it must be set before this scene's Start reads it; Khack.OnMouseDown writes it.
/// </summary>
public static int soxudccong;
bool bam;
	// Use this for initialization
	void Start () 
	{
		effect=Resources.Load("Star2", typeof(GameObject)) as GameObject;
		ketqua=this;
		if(perfect)
		{
			iTween.MoveTo(gameObject,iTween.Hash("position",posDailog.position,"time",0.6f,"easetype",iTween.EaseType.easeOutBounce) );
			iTween.MoveTo(tongtien.gameObject,iTween.Hash("position",posTongCoin.position,"time",0.6f,"easetype",iTween.EaseType.linear));
			hoanthanh.SetActive(true);
			CoinAdd.GetComponent<Text>().text=""+soxudccong;
			StartCoroutine(congtienchono());
	    }

		else if(!perfect)
		{
			kohoanthanh.SetActive(true);
			iTween.MoveTo(gameObject,iTween.Hash("position",posDailog.position,"time",0.6f,"easetype",iTween.EaseType.easeOutBounce) );
			StartCoroutine(chuadc());
		}
	}

	IEnumerator congtienchono()
	{
		yield return new WaitForSeconds(0.1f);
		ControllerSound.sound.Amthanh1(2);
		yield return new WaitForSeconds(0.9f);
		Instantiate(effect,tongtien.transform.position,Quaternion.identity);
		ControllerCoin.CountCoin+=soxudccong;
		ControllerCoin.coin.showra();
		yield return new WaitForSeconds(1f);
		hoanthanh.SetActive(false);
		btback.SetActive(true);
	}

	IEnumerator chuadc()
	{
		yield return new WaitForSeconds(0.1f);
		ControllerSound.sound.Amthanh1(2);
		yield return new WaitForSeconds(0.9f);
		btback.SetActive(true);
	}
	void Update()
	{
		// Each Escape press flips bam, and while bam is true, backra does nothing.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if(!bam)
			{
				bam=true;
			}
			else if(bam)
			{
				bam=false;
			}
			
		}
	}
	public void backra()
	{
		if(!bam)
		{
        ControllerSound.sound.Amthanh1(0);
		MyAdvertisement.ShowFullNormal();
		Application.LoadLevel("Select");
		}

	}




	public Transform posDailog;
	public Transform posTongCoin;
}
