/*
 * Back button that plays its own audio source and, after 0.2 seconds, loads the Select scene;
 * Start sets HdLvdau.dcdcdcdc to true.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class BtBackSelectDat : MonoBehaviour 
{
  void Start () 
  {
 	  HdLvdau.dcdcdcdc = true;	
  }
	public void Click()
  {
    GetComponent<AudioSource>().Play();
    StartCoroutine(loadsang());
  }
	IEnumerator loadsang()
	{ yield return new WaitForSeconds(0.2f);
	  Application.LoadLevel ("Select");
	}
}
