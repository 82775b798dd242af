/*
 * Fills the thanhtime bar while the watering can's water box overlaps an object named HoDat. It
 * adds 0.005 per physics step, so about 200 steps from empty. When the bar reaches 1 for the first
 * time, it stops the can from dragging, disables the HoDat collider and spawns a star effect. One
 * second later it shows showsanPham and destroys the can.
 */
using UnityEngine;
using System.Collections;

public class boxTuoiHoaTrong : MonoBehaviour {
    public GameObject binhtuoi;
    public GameObject poseffecrxog;
    public GameObject showsanPham;
    public UnityEngine.UI.Image thanhtime;
    GameObject effectxogroi;
    private bool dungsai;
    void Start()
    {
        effectxogroi = Resources.Load("Star2", typeof(GameObject)) as GameObject;
    }
	void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.name == "HoDat")
        {
            thanhtime.GetComponent<UnityEngine.UI.Image>().fillAmount += 0.005f;
            // dungsai guards the finish. Filling still runs while the bar is full, but this block
            // runs only once.
            if ( thanhtime.GetComponent<UnityEngine.UI.Image>().fillAmount>=1 && dungsai==false)
            {
                binhtuoi.GetComponent<KeoBinhTuoi>().keo = false;
                // Disabling the HoDat collider ends the overlap, so trigger callbacks for it stop.
                other.GetComponent<Collider2D>().enabled = false;
                dungsai = true;
                Instantiate(effectxogroi, poseffecrxog.transform.position, Quaternion.identity);
                StartCoroutine(xongnhe());
            }
        }
    }

    IEnumerator xongnhe()
    {
        yield return new WaitForSeconds(1);
        showsanPham.SetActive(true);
        Destroy(binhtuoi.gameObject);
    }
}
