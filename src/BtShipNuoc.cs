/*
 * Water-stage counterpart of BtShip: charges 20 coins and runs its own hint bubble. Start destroys
 * bacchuyen outright, registers shipnc for BtMuaVoiNuoc and shows the first hint. A paid tap runs
 * the same press bounce, then removes maybom and binhNuoc and reveals showsanPham. Without enough
 * coins BoxHetTien is spawned.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BtShipNuoc : MonoBehaviour
{
    public static BtShipNuoc shipnc;
    public GameObject binhNuoc;

    public GameObject maybom;
    public GameObject showsanPham;
    public GameObject khungchat;
    public GameObject bacchuyen;
    public Text textHdShow;

    public string textHd1;

    public string textHd2;

    GameObject hetTien;

    private void Start()
    {
        Destroy(bacchuyen.gameObject);

        shipnc = this;
        hetTien = Resources.Load("BoxHetTien", typeof(GameObject)) as GameObject;
        Hdngchoi(0);
    }

    /// <summary>
    /// Same ids as BtShip.Hdngchoi, but hints stay for three seconds instead of five.
    /// </summary>
    public void Hdngchoi(int id)
    {
        if (id == 0)
        {
            StopCoroutine("tathd1");
            StartCoroutine("tathd1");
            khungchat.SetActive(true);
            textHdShow.GetComponent<Text>().text = textHd1;
        }
        if (id == 1)
        {
            StopCoroutine("tathd1");
            StartCoroutine("tathd1");
            khungchat.SetActive(true);
            textHdShow.GetComponent<Text>().text = textHd2;
        }
        if (id == 2)
        {

            textHdShow.GetComponent<Text>().text = null;

            khungchat.SetActive(false);
        }
    }

    IEnumerator tathd1()
    {
        yield return new WaitForSeconds(3);
        textHdShow.GetComponent<Text>().text = null;
        khungchat.SetActive(false);
    }

    private void OnMouseDown()
    {
        if (ControllerCoin.CountCoin >= 20)
        {
            ControllerSound.sound.Amthanh1(0);
            // This check and the collider disable just below make the 20-coin charge happen once.
            if (this.GetComponent<Collider2D>().enabled == true)
            {
                Hdngchoi(2);
                ControllerCoin.CountCoin -= 20;
                ControllerCoin.coin.showra();
                this.GetComponent<Collider2D>().enabled = false;
                iTween.ScaleTo(this.gameObject, iTween.Hash("scale", new Vector3(0.8f, 0.8f, 0), "time", 0.2f, "easetype", iTween.EaseType.linear));
                StartCoroutine(sCaleBig());

            }
        }
        else
        {
            Instantiate(hetTien, new Vector3(0, 0, -3), Quaternion.identity);
        }
    }

    IEnumerator sCaleBig()
    {
        yield return new WaitForSeconds(.2f);
        iTween.ScaleTo(this.gameObject, iTween.Hash("scale", new Vector3(1, 1, 0), "time", .1f, "easetype", iTween.EaseType.linear));



        // This 1 s wait overlaps the 0.1 s scale-up, so the swap happens about 1.2 s after the
        // tap.
        yield return new WaitForSeconds(1f);
        // Unity's equality treats destroyed objects as null, so these guards skip objects that are
        // already gone.
        if (maybom != null)
        {
            Destroy(maybom.gameObject);
        }
        if (binhNuoc != null)
        {
            Destroy(binhNuoc.gameObject);
        }
        showsanPham.SetActive(true);
    }
}
