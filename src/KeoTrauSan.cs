/*
 * Lets the player drag the buffalo. A press starts the sound, sets the "cay" skeleton animation
 * and shows the first child effect. A release stops the sound, hides the effect and returns to
 * "dungim". Once set, keo is never cleared here, so dragging stays allowed after the first press.
 */
using UnityEngine;

public class KeoTrauSan : MonoBehaviour
{
    private GameObject effectDao;
    private Vector2 offset;
    public bool keo;
    // Use this for initialization
    void Start()
    {
        effectDao = gameObject.transform.GetChild(0).gameObject;
    }

    void OnMouseDown()
    {
        if (GetComponent<Collider2D>() != null)
        {
            if (GetComponent<Collider2D>().enabled == true)
            {
                gameObject.GetComponent<AudioSource>().enabled = true;
                keo = true;
                // Keeps the grab point under the pointer by storing the gap between the object and
                // the pointer.
                offset = (Vector2)transform.position - (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
                GetComponent<SkeletonAnimation>().AnimationName = "cay";
                effectDao.SetActive(true);
            }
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
            effectDao.SetActive(false);
            GetComponent<SkeletonAnimation>().AnimationName = "dungim";
        }
    }

}
