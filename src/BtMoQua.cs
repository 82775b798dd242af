/*
 * A press spends 200 coins from ControllerCoin.CountCoin, refreshes the coin display, activates
 * ObjMoQua and starts its MoHopQua.chaychay draw. With fewer than 200 coins it spawns the
 * BoxHetTien prefab instead. The button shrinks to 0.7, settles at 0.68, and its collider stays
 * off for the 0.2 s of that animation.
 */
using UnityEngine;
using System.Collections;

public class BtMoQua : MonoBehaviour {
    public GameObject ObjMoQua;
    GameObject boxHetTien;
	// Use this for initialization
	void Start () 
    {
        // Loaded once from a Resources folder; the Instantiate below needs this prefab to exist.
        boxHetTien = Resources.Load("BoxHetTien", typeof(GameObject)) as GameObject; 
	}

    void OnMouseDown()
    {
        if (ControllerCoin.CountCoin >= 200 && gameObject.GetComponent<Collider2D>().enabled)
        {
            ControllerSound.sound.Amthanh1(0);
            // Off until the box has drawn, so a second tap meanwhile is not charged.
            gameObject.GetComponent<Collider2D>().enabled = false;
            ControllerCoin.CountCoin -= 200;
            ControllerCoin.coin.showra();
            iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0.7f, 0.7f, 0), "time", 0.1f, "easetype", iTween.EaseType.linear));
            StartCoroutine(tiep());
        }
        else if(gameObject.GetComponent<Collider2D>().enabled && ControllerCoin.CountCoin<200)
        {
            // Only reached while the collider is on, so presses during the 0.2 s cooldown spawn
            // nothing.
            Instantiate(boxHetTien,new Vector3(0,0,-3),Quaternion.identity);
        }
    }

    IEnumerator tiep()
    {
        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0.68f, 0.68f, 0), "time", 0.1f, "easetype", iTween.EaseType.linear));
        ObjMoQua.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        gameObject.GetComponent<Collider2D>().enabled = true;
        // ObjMoQua was activated 0.1 s earlier, so its Start has already filled the draw lists,
        // and its coroutine can run because the object is active.
        ObjMoQua.GetComponent<MoHopQua>().chaychay();
    }
}
