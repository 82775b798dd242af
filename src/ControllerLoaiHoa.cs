/*
 * Shows the chosen flower type, the static mahoa, on every hoa renderer and writes that type's
 * price into every showgia label.
 */
using UnityEngine;
using UnityEngine.UI;
public class ControllerLoaiHoa : MonoBehaviour {
	public static ControllerLoaiHoa chonhoa=null;
	public Sprite[] hoashow;
	public GameObject[] hoa;
	public static int mahoa;//show hoa ra
	public Text[] showgia;
	public int gia;
	// Use this for initialization
	void Start () {
		chonhoa = this;
		// Price bands: types 0–4 cost 20, 5–9 cost 25, 10–14 cost 30 and 15–19 cost 35, so mahoa
		// 12 shows 30; above 19 gia keeps its previous value.
		if (mahoa <= 4) {
			gia = 20;
		} else if (mahoa > 4 && mahoa <= 9) {
			gia = 25;
		} else if (mahoa > 9 && mahoa <= 14) {
			gia = 30;
		} else if (mahoa > 14 && mahoa <= 19) {
			gia = 35;
		}
		chuyenhoa ();
	}
	
	public void chuyenhoa(){
		for (int d = 0; d < hoa.Length; d++) {
			hoa [d].GetComponent<SpriteRenderer> ().sprite = hoashow [mahoa];
		}
		for (int d = 0; d < showgia.Length; d++) {
			showgia [d].GetComponent<Text> ().text ="" + gia;
		}
	}
}
