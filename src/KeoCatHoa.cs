/*
 * Drag-to-cut scissors. A press records the start position, stops backnut's animator, starts the
 * scissors' own animator, enables the boxcat trigger that CsBongHoa reacts to and raises the
 * blades' sorting order. Dragging follows the pointer. Releasing tweens the scissors back, hides
 * the trigger and locks input until trabox restores everything 0.3 s later.
 */
using UnityEngine;
using System.Collections;

public class KeoCatHoa : MonoBehaviour {
	public GameObject backnut;//di chuyen nut bam chon hoa
	Vector2 offset;//keo di duoc
	Vector3 posStart;
	bool keo;
	GameObject luoitren;
	GameObject luoiduoi;
	GameObject boxcat;
	// Use this for initialization
	void Start () {
		// The child order is fixed: children 0 and 1 are the blade renderers and child 2 is the
		// cutting trigger.
		luoitren = gameObject.transform.GetChild (0).gameObject;
		luoiduoi = gameObject.transform.GetChild (1).gameObject;
		boxcat = gameObject.transform.GetChild(2).gameObject;
	}
	
	void OnMouseDown(){
		if (GetComponent<Collider2D> ().enabled == true) {
			GetComponent<AudioSource> ().enabled = true;
			posStart = transform.position;
			//di chuyen nut bam chon hoa
			backnut.GetComponent<Animator>().enabled = false;
			//bam duoc
			GetComponent<Animator> ().enabled = true;
			//bat box
			boxcat.SetActive (true);
			// The values 35/34 while dragging and 32/31 at rest keep the upper blade above the
			// lower one in both states.
			luoitren.GetComponent<SpriteRenderer> ().sortingOrder = 35;
			luoiduoi.GetComponent<SpriteRenderer> ().sortingOrder = 34;
			keo = true;
			iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(.55f,.55f,0), "time", 0.3f, "easetype", iTween.EaseType.linear));	
		}
	}
	void OnMouseDrag(){
		if (keo ==true) {
			Vector2 curPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			transform.position = new Vector2 (curPos.x, curPos.y) + offset;
		}
	}
	void OnMouseUp (){
		//lam lai vi tri
		if (keo == true) {
			GetComponent<AudioSource> ().enabled = false;
			iTween.MoveTo(transform.gameObject, iTween.Hash("position", posStart, "time", 0.3f, "easetype", iTween.EaseType.linear));	
			GetComponent<Animator> ().enabled = false;
			boxcat.SetActive (false);
			keo = false;
			//khong cho bam
			GetComponent<Collider2D> ().enabled = false;
			iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(.4f,.4f,0), "time", 0.3f, "easetype", iTween.EaseType.linear));	
			StartCoroutine (trabox());
		}
	}
	IEnumerator trabox(){
		yield return new WaitForSeconds(0.3f);
		//di chuyen nut bam chon hoa
		backnut.GetComponent<Animator> ().enabled = true;
		luoitren.GetComponent<SpriteRenderer> ().sortingOrder = 32;
		luoiduoi.GetComponent<SpriteRenderer> ().sortingOrder = 31;
		GetComponent<Collider2D> ().enabled = true;
	}
}
