/*
 * Moves a shovel to posXeng over 0.8 s, then lets the player drag it. Its collider is enabled
 * after 0.5 s, so it can be grabbed before the move ends. While the collider is enabled, a press
 * starts the sound, Animator and child effect and calls BtMuaGa.muaga.kodcdungnua. A release stops
 * all three, and every drag moves the shovel with the pointer.
 */
using UnityEngine;
using System.Collections;

public class KeoXengDao : MonoBehaviour
{

    private GameObject effectDao;
    public Transform posXeng;
    private Vector2 offset;

    void Start()
    {
        effectDao = gameObject.transform.GetChild(0).gameObject;
        iTween.MoveTo(gameObject, iTween.Hash("position", posXeng.position, "time", 0.8f, "easetype", iTween.EaseType.linear));
        StartCoroutine(chay());
    }
    /// <summary>
    /// Only enables the collider. Every handler in this class checks that collider, so until then
    /// the shovel ignores input.
    /// </summary>
    IEnumerator chay()
    {
        yield return new WaitForSeconds(0.5f);
        GetComponent<Collider2D>().enabled = true;
    }
    void OnMouseDown()
    {
        if (GetComponent<Collider2D>().enabled == true)
        {
            gameObject.GetComponent<AudioSource>().enabled = true;
			BtMuaGa.muaga.kodcdungnua();
            offset = (Vector2)transform.position - (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
            GetComponent<Animator>().enabled = true;
            effectDao.SetActive(true);
        }

    }

    void OnMouseDrag()
    {
        if (GetComponent<Collider2D>().enabled == true)
        {
            Vector2 po1 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            transform.position = new Vector2(po1.x, po1.y) + offset;
        }

    }

    void OnMouseUp()
    {
        if (GetComponent<Collider2D>().enabled == true)
        {
            gameObject.GetComponent<AudioSource>().enabled = false;
            GetComponent<Animator>().enabled = false;
            effectDao.SetActive(false);
        }

    }
}
