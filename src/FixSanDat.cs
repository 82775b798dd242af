/*
 * On start, disables the nendat collider and activates the nencao object.
 */
using UnityEngine;

public class FixSanDat : MonoBehaviour {

    public GameObject nendat;
    public GameObject nencao;

	void Start ()
    {
        nendat.GetComponent<Collider2D>().enabled = false;
        nencao.SetActive(true);
	}
}
