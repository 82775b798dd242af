/*
 * Lets the player drag a digging tool. A press tilts it to 36 degrees, turns on its sound,
 * Animator and child effect, and tells BtMuaTrau.muatrau it is in use. A release turns these off,
 * rotates it back and locks it. The tragoc coroutine unlocks it after 0.3 s, once the return
 * rotation has finished.
 */
using UnityEngine;
using System.Collections;

public class KeoCaoDat : MonoBehaviour
{

    private GameObject effectdophan;
    private Vector2 offset;
    public bool keo;
    // Use this for initialization
    void Start()
    {
        // The first child has to exist. It is the effect that is shown only while the tool is
        // held.
        effectdophan = gameObject.transform.GetChild(0).gameObject;
    }

    void OnMouseDown()
    {
        if (gameObject.GetComponent<Collider2D>().enabled == true)
        {
            gameObject.GetComponent<AudioSource>().enabled = true;
			BtMuaTrau.muatrau.kodcdungnua();
            keo = true;
            iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 0, 36), "time", 0.3f, "easetype", iTween.EaseType.linear));
            offset = (Vector2)transform.position - (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
            gameObject.GetComponent<Animator>().enabled = true;
            effectdophan.SetActive(true);
        }
    }

    void OnMouseDrag()
    {
        if (keo == true)
        {
            Vector2 po1 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            transform.position = new Vector2(po1.x, po1.y) + offset;
        }

    }

    void OnMouseUp()
    {
        if (keo == true)
        {
            gameObject.GetComponent<AudioSource>().enabled = false;
            // Clearing keo and disabling the collider blocks both dragging and a new press while
            // the 0.3 s return rotation plays.
            keo = false;
            gameObject.GetComponent<Collider2D>().enabled = false;
            gameObject.GetComponent<Animator>().enabled = false;
            iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 0.3f, "easetype", iTween.EaseType.linear));
            effectdophan.SetActive(false);
            StartCoroutine(tragoc());
        }
    }

    /// <summary>
    /// This re-enables dragging and the collider when the return rotation ends, so the next press
    /// starts from an upright tool.
    /// </summary>
    IEnumerator tragoc()
    {
        yield return new WaitForSeconds(0.3f);
        keo = true;
        gameObject.GetComponent<Collider2D>().enabled = true;
    }
}
