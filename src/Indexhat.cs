/*
 * Grows a seed when it is watered. While the watering box "boxtuoihat" overlaps the seed, count
 * rises on each trigger-stay call. At 20 the flower appears, a star effect spawns, the seed is
 * removed and its plot slot is set to 2.
 */
using UnityEngine;

public class Indexhat : MonoBehaviour {
	public GameObject hoaItMe;
	int count=0;
	GameObject effect;
// Use this for initialization
	void Start () {
		effect = Resources.Load ("Star2",typeof(GameObject))as GameObject;
	}
	void OnTriggerStay2D(Collider2D other){
		if (other.gameObject.name == "boxtuoihat") {
			// count never resets, so overlaps add up across separate watering passes.
			count++;
			if (count == 20) {
				//hien ra hoa , va effect ,huy chinh no
				hoaItMe.SetActive(true);
				Instantiate(effect,transform.position, Quaternion.identity);
				Destroy (this.gameObject);
				//lưu lại ở dat or xa 
				chonsochuyen(so);
			}
		}
	}
	public int so;
	void chonsochuyen(int vitridcchon){
		switch (vitridcchon) {
		case 1:
			ControllerGame.s1 = 2;
			break;
		case 2:
			ControllerGame.s2 = 2;
			break;
		case 3:
			ControllerGame.s3 = 2;
			break;
		case 4:
			ControllerGame.s4 = 2;
			break;
		case 5:
			ControllerGame.s5 = 2;
			break;
		case 6:
			ControllerGame.s6 = 2;
			break;
		case 7:
			ControllerGame.s7 = 2;
			break;
		}
	}
}
