/*
 * Waters a plant while the can is held. Each drag call adds 0.009 to the thanhtime bar. When the
 * bar is full, the watering effects stop, this object locks, a star is spawned and, one second
 * later, showsanPham is shown. A release before that only pauses the effects. sudung stays true,
 * so filling continues on the next press.
 */
using UnityEngine;

public class Voituoicay : MonoBehaviour {
    public UnityEngine.UI.Image thanhtime;
    public Transform posEffecttime;
    GameObject effect;
    GameObject hieudungnuotoe;
    public GameObject hieuungnuoc;
    public GameObject showsanPham;
    private bool sudung;
    void Start()
    {
        effect = Resources.Load("Star2", typeof(GameObject)) as GameObject;
        hieudungnuotoe = hieuungnuoc.transform.GetChild(0).gameObject;
    }
    void OnMouseDown()
    {
        if (GetComponent<Collider2D>().enabled == true)
        {
            GetComponent<AudioSource>().enabled = true;
            sudung = true;
            hieuungnuoc.SetActive(true);
            hieuungnuoc.GetComponent<ParticleSystem>().Play();
            hieudungnuotoe.GetComponent<ParticleSystem>().Play();
            hieuungnuoc.GetComponent<ParticleSystem>().loop = true;
            hieudungnuotoe.GetComponent<ParticleSystem>().loop = true;
            GetComponent<Animator>().enabled = true;
        }
    }

    void OnMouseDrag()
    {
        if (sudung == true)
        {
            // fillAmount is clamped to 0..1, so the equality test below can succeed. Starting from
            // 0, 111 calls reach 0.999, and the 112th call clamps to exactly 1.
            thanhtime.GetComponent<UnityEngine.UI.Image>().fillAmount += 0.009f;
            if (thanhtime.GetComponent<UnityEngine.UI.Image>().fillAmount == 1)
            {
                Invoke("xonghet", 1);
                // Clearing sudung stops further fill steps, so the completion branch runs once.
                // The disabled collider then blocks new presses.
                sudung = false;
                GetComponent<AudioSource>().enabled = false;
                Instantiate(effect, posEffecttime.position, Quaternion.identity);
                GetComponent<Collider2D>().enabled = false;
                hieuungnuoc.GetComponent<ParticleSystem>().loop = false;
                hieudungnuotoe.GetComponent<ParticleSystem>().loop = false;
                GetComponent<Animator>().enabled = false;
            }
        }

    }
    void xonghet()
    {
        showsanPham.SetActive(true);
    }

    void OnMouseUp()
    {
        if (sudung == true)
        {
            GetComponent<AudioSource>().enabled = false;
            hieuungnuoc.GetComponent<ParticleSystem>().loop = false;
            hieudungnuotoe.GetComponent<ParticleSystem>().loop = false;
            GetComponent<Animator>().enabled = false;
        }
    }

}
