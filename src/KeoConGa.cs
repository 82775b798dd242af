/*
 * Lets the player drag the chicken. There is no separate drag flag: every handler acts only while
 * the collider is enabled. A press starts the sound, switches the skeleton animation to "boidat"
 * and shows the first child effect. A release stops these and switches to "boidat2".
 */
using UnityEngine;

public class KeoConGa : MonoBehaviour
{

    private GameObject effectDao;
    private Vector2 offset;
    // Use this for initialization
    void Start()
    {
        effectDao = gameObject.transform.GetChild(0).gameObject;
    }

    void OnMouseDown()
    {
        if (gameObject.GetComponent<Collider2D>().enabled == true)
        {
            gameObject.GetComponent<AudioSource>().enabled = true;
            // The offset keeps the grab point under the pointer while dragging.
            offset = (Vector2)transform.position - (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
            GetComponent<SkeletonAnimation>().AnimationName="boidat";
            effectDao.SetActive(true);
        }
    }
    void OnMouseDrag()
    {
        if (gameObject.GetComponent<Collider2D>().enabled == true)
        {
            Vector2 po1 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            transform.position = new Vector2(po1.x, po1.y) + offset;
        }

    }
    void OnMouseUp()
    {
        if (gameObject.GetComponent<Collider2D>().enabled == true)
        {
            gameObject.GetComponent<AudioSource>().enabled = false;
            GetComponent<SkeletonAnimation>().AnimationName = "boidat2";
            effectDao.SetActive(false);
        }
    }
}
