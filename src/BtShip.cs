/*
 * Sells the next stage for 20 coins and shows timed hint text. Start registers ship, hides the
 * backchuyen transition, shows the first hint and empties thanhtime. The buy buttons call
 * Hdngchoi(1) after a purchase. A tap with at least 20 coins charges and saves the balance, then
 * sCaleBig plays a press bounce, shows the transition and replaces vat1 with vat2. With fewer
 * coins BoxHetTien appears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BtShip : MonoBehaviour
{
    public static BtShip ship;
    public Image thanhtime;
    public GameObject backchuyen;
    public GameObject vat1, vat2;
    public GameObject khungchat;
    public string textHd1;
    public string textHd2;
    public Text textHdShow;
    GameObject BoxHetTien;
    private void Start()
    {
        ship = this;
        BoxHetTien= Resources.Load("BoxHetTien", typeof(GameObject)) as GameObject;
        backchuyen.SetActive(false);
        Hdngchoi(0);
        thanhtime.GetComponent<Image>().fillAmount = 0;
    }
    /// <summary>
    /// Ids 0 and 1 put textHd1 or textHd2 in khungchat and start a five-second timer that clears
    /// it, in place of one still running. Id 2 clears it at once. Any other id does nothing.
    /// </summary>
    public void Hdngchoi(int id)
    {
        if (id==0)
        {
            StopCoroutine("tathd1");
            StartCoroutine("tathd1");
            khungchat.SetActive(true);
            textHdShow.GetComponent<Text>().text = textHd1;
        }
        if (id==1)
        {
            StopCoroutine("tathd1");
            StartCoroutine("tathd1");
            khungchat.SetActive(true);
            textHdShow.GetComponent<Text>().text = textHd2;
        }
        if (id== 2)
        {

            textHdShow.GetComponent<Text>().text = null;

            khungchat.SetActive(false);
        }
    }

    IEnumerator tathd1()
    {
        yield return new WaitForSeconds(5);
        textHdShow.GetComponent<Text>().text = null;
        khungchat.SetActive(false);
    }

    private void OnMouseDown()
    {
        if (ControllerCoin.CountCoin>=20)
        {
            // The sound plays on any tap with enough coins, before the collider check.
            ControllerSound.sound.Amthanh1(0);
            if (this.GetComponent<Collider2D>().enabled == true)
            {
                Hdngchoi(2);
                ControllerCoin.CountCoin -= 20;
                ControllerCoin.coin.showra();
                this.GetComponent<Collider2D>().enabled = false;
                // Shrinks to 0.8 over 0.2 s. sCaleBig restores scale 1 once this finishes.
                iTween.ScaleTo(this.gameObject, iTween.Hash("scale", new Vector3(0.8f, 0.8f, 0), "time", 0.2f, "easetype", iTween.EaseType.linear));

                StartCoroutine(sCaleBig());

            }
        }
        else
        {
            Instantiate(BoxHetTien, new Vector3(0, 0, -3), Quaternion.identity);
        }
    }

    IEnumerator sCaleBig()
    {
        yield return new WaitForSeconds(.2f);
        iTween.ScaleTo(this.gameObject, iTween.Hash("scale", new Vector3(1, 1, 0), "time", .1f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(.1f);

        // Timeline from the tap: a 0.3 s bounce, then the transition shows, and 1 s later vat2
        // appears and vat1 is destroyed.
        backchuyen.SetActive(true);
        yield return new WaitForSeconds(1f);
        vat2.SetActive(true);
        GameObject.Destroy(vat1.gameObject);
    }
}
