/*
 * Forces the camera's width-to-height ratio to a fixed value and waits three seconds before
 * loading scene index 1. When the network is reachable, it first shows a full-screen ad and
 * activates mandem for 0.3 s.
 */
using UnityEngine;
using System.Collections;

public class CsShowFullStartGame : MonoBehaviour 
{
public GameObject mandem;
	// Use this for initialization
	void Start () 
	{
		GetComponent<Camera>().aspect=1.6666666f;
		StartCoroutine(Gogo());
	}

	IEnumerator Gogo()
	{
		yield return new WaitForSeconds(3f);

		if(Application.internetReachability==NetworkReachability.NotReachable)
		{
			Application.LoadLevel(1);	
		}
		
		else
		{
		MyAdvertisement.ShowFullNormal();
		mandem.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel(1);
		}
	}


}
