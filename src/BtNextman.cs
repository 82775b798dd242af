/*
 * Start shows only the vuon entry whose index equals the static tinhman. A click stores this
 * button's nubShow in tinhman, spawns the hoaload prefab, and one second later swaps bg1 for bg2.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BtNextman : MonoBehaviour 
{
	public GameObject bg1, bg2;
 private	GameObject hoa;
   public int nubShow;
	 public GameObject[] vuon;
	 public static int tinhman;
	void Start () 
   {
	 hoa=Resources.Load("hoaload",typeof(GameObject)) as GameObject;
	 showdat(tinhman);
	}
	
	void showdat(int iid)
	{
		for(int i=0;i<vuon.Length;i++)
		{	if(iid==i)
			{vuon[iid].SetActive(true);}
			else
			{
				vuon[i].SetActive(false);
			}

		}
	}
	
	void OnMouseDown()
	{ 
    	// The disabled collider works as a busy flag, so extra clicks during the one-second wait
    	// are ignored.
    	if(GetComponent<Collider2D>().enabled)
    	{
		tinhman=nubShow;
    	GetComponent<Collider2D>().enabled=false;
    
    	Instantiate(hoa, new Vector3(0, 0, -3), Quaternion.identity);
    	StartCoroutine(chay());
    	}
	
	}
	IEnumerator chay()
	{
	 yield return new WaitForSeconds(1.0f);
	  GetComponent<Collider2D>().enabled=true;
		  bg2.SetActive(true);
		  bg1.SetActive(false);
	
	}
}
