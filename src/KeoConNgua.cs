/*
 * Lets the player drag the horse while it drops manure. A press starts the sound, sets the
 * "bonphan" animation, makes the child particles loop and activates boxsinhphanngua. A release
 * undoes these and sets "dungim". xong lets other code stop the animation and particles without
 * touching the box or the sound.
 */
using UnityEngine;

public class KeoConNgua : MonoBehaviour
{
    private GameObject effectDao;
    private Vector2 offset;
    public GameObject boxsinhphanngua;
    public bool keo;
    // Use this for initialization
    void Start()
    {
        effectDao = gameObject.transform.GetChild(0).gameObject;
    }

    void OnMouseDown()
    {
        // Nothing happens if there is no Collider2D, so a missing collider does not throw here.
        if (GetComponent<Collider2D>() != null)
        {
            if (GetComponent<Collider2D>().enabled == true)
            {
                gameObject.GetComponent<AudioSource>().enabled = true;
                keo = true;
                offset = (Vector2)transform.position - (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
                GetComponent<SkeletonAnimation>().AnimationName = "bonphan";
                effectDao.GetComponent<ParticleSystem>().Play();
                effectDao.GetComponent<ParticleSystem>().loop = true;
                // The box is active only between press and release.
                boxsinhphanngua.SetActive(true);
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
            GetComponent<SkeletonAnimation>().AnimationName = "dungim";
            // Turning off looping lets the particles still in flight finish, rather than clearing
            // them at once.
            effectDao.GetComponent<ParticleSystem>().loop = false;
            boxsinhphanngua.SetActive(false);
        }
    }

    public void xong()
    {
        GetComponent<SkeletonAnimation>().AnimationName = "dungim";
        effectDao.GetComponent<ParticleSystem>().loop = false;
    }
}
