/*
 * Stores the player's pick in the static tinhman and, on load, shows only that entry of vuon and
 * hides the rest. A click plays a sound, saves nubShow, spawns the hoaload prefab, and one second
 * later swaps bg1 for bg2.
 */
using UnityEngine;
using System.Collections;

public class BtNextmanChonDat : MonoBehaviour {

	public GameObject bg1;
	public GameObject bg2;

	GameObject hoa;

	public int nubShow;
	public static int tinhman;

	public GameObject[] vuon;

	void Start ()
	{
		hoa = Resources.Load("hoaload",typeof(GameObject)) as GameObject;
		showdat(tinhman);
	}

	void showdat(int iid)
	{
		for(int i = 0;i < vuon.Length;i ++)
		{
			if(iid == i)
			{
				vuon[iid].SetActive(true);
			}
			else
			{
				vuon[i].SetActive(false);
			}
		}
	}

	void OnMouseDown()
	{
		if(GetComponent<Collider2D>().enabled)
		{
			ControllerSound.sound.Amthanh1(0);
			tinhman = nubShow;
			// Blocks repeat clicks until chay turns the collider back on.
			GetComponent<Collider2D>().enabled = false;
			Instantiate(hoa,new Vector3(0,0,-3),Quaternion.identity);
			StartCoroutine(chay());		
		}
	}

	IEnumerator chay()
	{
		yield return new WaitForSeconds(1);
		GetComponent<Collider2D>().enabled = true;
		bg2.SetActive(true);
		bg1.SetActive (false);
	}
}
