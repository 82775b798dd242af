/*
 * Reads one saved integer per key in tenkey into dkkhoa, then enables clicking and animation on
 * each Lv object whose three chosen flags sum to 3. checkKhoa runs after every read, so earlier
 * passes see unread entries at their serialized values.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControllerCrackLv : MonoBehaviour {
	public GameObject[] Lv;
	public Sprite[] imgLv;

	public int[] dkkhoa;
	public string[] tenkey;

	void Start() {
		for (int i= 0 ; i < dkkhoa.Length ; i++) {
			// GetInt yields 0 for a missing key; tenkey needs at least dkkhoa's length.
			dkkhoa [i] = PlayerPrefs.GetInt (tenkey [i]);
			checkKhoa ();
		}
	}

	/// <summary>
	/// Needs dkkhoa of length 16 and seven Lv entries; nothing here disables a level again.
	/// </summary>
	void checkKhoa() {
		//Lv1
		if (dkkhoa[0] + dkkhoa [1] + dkkhoa [4] == 3) {	
			Lv [0].GetComponent<Collider2D> ().enabled = true;
			Lv [0].GetComponent<Animator> ().enabled = true;
		}
		//Lv2
		if (dkkhoa[2] + dkkhoa [5] + dkkhoa [6] == 3) {
			Lv [1].GetComponent<Collider2D> ().enabled = true;
			Lv [1].GetComponent<Animator> ().enabled = true;
		}
		//Lv3
		if (dkkhoa[3] + dkkhoa [7] + dkkhoa [9] == 3) {
			Lv [2].GetComponent<Collider2D> ().enabled = true;
			Lv [2].GetComponent<Animator> ().enabled = true;
		}
		//Lv4
		if (dkkhoa[3] + dkkhoa [8] + dkkhoa [12]== 3) {
			Lv [3].GetComponent<Collider2D> ().enabled = true;
			Lv [3].GetComponent<Animator> ().enabled = true;
		}
		//Lv5
		if (dkkhoa[10] + dkkhoa [13] + dkkhoa [15] == 3) {
			Lv [4].GetComponent<Collider2D> ().enabled = true;
			Lv [4].GetComponent<Animator> ().enabled = true;
		}
		//Lv6
		if (dkkhoa[11] + dkkhoa [12] + dkkhoa [13] == 3) {
			Lv [5].GetComponent<Collider2D> ().enabled = true;
			Lv [5].GetComponent<Animator> ().enabled = true;
		}
		//Lv7
		if (dkkhoa[13] + dkkhoa [14] + dkkhoa [15] == 3) {
			Lv [6].GetComponent<Collider2D> ().enabled = true;
			Lv [6].GetComponent<Animator> ().enabled = true;
		}
	}
}
