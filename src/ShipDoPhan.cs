/*
 * One press, with at least 20 coins, starts a single delayed job. After 1 s it disables the
 * colliders of boxbatcay and datcaoxong, makes datcaoxong fully opaque white and destroys chacutt.
 */
using UnityEngine;
using System.Collections;

public class ShipDoPhan : MonoBehaviour
{
    public GameObject chacutt;
    public GameObject datcaoxong;
    public GameObject boxbatcay;
    private bool dc;

    void OnMouseDown()
    {
        if (dc == false && ControllerCoin.CountCoin >= 20)
        {
            // Setting dc before the delay stops repeated presses from starting more coroutines.
            dc = true;
            StartCoroutine(Shipdc());
        }
    }

    IEnumerator Shipdc()
    {
        yield return new WaitForSeconds(1f);
        boxbatcay.GetComponent<Collider2D>().enabled = false;
        datcaoxong.GetComponent<Collider2D>().enabled = false;
        datcaoxong.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        Destroy(chacutt.gameObject);
    }
}
