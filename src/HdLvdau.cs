/*
 * Shows the hdbam prompt and lifts objects onto the "Canvas" sorting layer while dcdcdcdc is set
 * and "lv1" is unsaved; clicking saves 1 and hides the prompt.
 */
using UnityEngine;
using UnityEngine.UI;

public class HdLvdau : MonoBehaviour {
	public GameObject hdbam;
	public GameObject khoibep;
	public static bool dcdcdcdc;
	public int dk2;
	public GameObject[] cacvatnoilen;


	// Use this for initialization
	void Start () {
		if (dcdcdcdc == true && dk2 == 0) {
			hdbam.SetActive (true);
			khoibep.GetComponent<ParticleSystemRenderer> ().sortingLayerName = "Canvas";


			transform.position = new Vector3 (this.transform.position.x, this.transform.position.y, -3.1f);
			for (int i = 0; i < cacvatnoilen.Length; i++) {
				cacvatnoilen [i].GetComponent<SpriteRenderer> ().sortingLayerName = "Canvas";

			}

		}
	}
	/// <summary>
	/// Awake precedes Start, so dk2 holds the saved value when Start checks it.
	/// </summary>
	void Awake(){
		dk2 = PlayerPrefs.GetInt ("lv1");

	}
	void OnMouseDown(){
		if (dcdcdcdc == true) {
			dk2 = 1;
			PlayerPrefs.SetInt ("lv1", dk2);

			hdbam.SetActive (false);
		}
	}
}
