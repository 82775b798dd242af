using UnityEngine;
using System.Collections;

/// <summary>
/// Lets the player drag a manure scoop, with the same lock-and-unlock cycle as the digging tool.
/// Here, though, the Animator is stopped while the scoop is held and restarted by tragoc 0.3 s
/// after release. Sounds are played through ControllerSound: clip 0 on press, clip 1 on release.
/// xong only ends the looping of the child particle effect.
/// </summary>
public class KeoXoShit : MonoBehaviour {
	
	private GameObject effectdophan;
	private Vector2 offset;
	public bool keo;
	// Use this for initialization
	void Start () {
		effectdophan = gameObject.transform.GetChild (0).gameObject;
	}
	
	void OnMouseDown(){
		if (gameObject.GetComponent<Collider2D>().enabled == true) {
            ControllerSound.sound.Amthanh1(0);
            BtMuaNgua.muangua.kodcdungnua();
            keo = true;
			iTween.RotateTo(gameObject,iTween.Hash("rotation",new Vector3(0,0,36),"time",0.3f,"easetype",iTween.EaseType.linear));
			offset = (Vector2)transform.position - (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
			gameObject.GetComponent<Animator>().enabled = false;
			effectdophan.SetActive(true);
		}
	}
	
	void OnMouseDrag(){
		if (keo == true) {
			Vector2 po1 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			transform.position = new Vector2(po1.x, po1.y) + offset;
		}
		
	}
	
	void OnMouseUp(){
		if (keo == true) {
            ControllerSound.sound.Amthanh1(1);
            keo = false;
			// With the collider off and keo false, input is blocked until tragoc restores both.
			GetComponent<Collider2D>().enabled = false;
			iTween.RotateTo(gameObject,iTween.Hash("rotation",new Vector3(0,0,0),"time",0.3f,"easetype",iTween.EaseType.linear));
			effectdophan.SetActive(false);
            StartCoroutine(tragoc());
		}
	}

    public void xong()
    {
        effectdophan.GetComponent<ParticleSystem>().loop = false;
    }

	IEnumerator tragoc(){
		yield return new WaitForSeconds(0.3f);
		keo = true;
		GetComponent<Collider2D>().enabled = true;
		gameObject.GetComponent<Animator>().enabled = true;
	}
}
