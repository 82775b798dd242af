/*
 * Digging with a tool. Each tap sends the tool to a target point, moves one soil clod into place
 * with a dig effect, and adds a third to thanhtime. The counter dem picks the clod. After taps one
 * and two the tool tilts back to its start and is re-enabled. After the third it hides, shows the
 * transition, resets the bar and swaps the planting step for the watering step. Start shows the
 * textHd hint for three seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CayCaoTrongCay : MonoBehaviour
{
    public Transform postarGetCayCao, posEffectThanhTime;
    public GameObject[] datngoai;
    public Transform[] posdatlap;
    public GameObject effectdao;
    public GameObject backchuyen;
    public GameObject buoctuoi;
    public GameObject buoctrongcay;

    /// <summary>
    /// Incremented before caocao reads it, so taps use indexes 1, 2 and 3. datngoai and posdatlap
    /// need at least four entries.
    /// </summary>
    int dem;

    Vector3 posStart;
    public Image thanhtime;

    GameObject hieuungxong;

    public GameObject khungchat;
    public Text textHdShow;

    public string textHd;
    private void Start()
    {

        backchuyen.SetActive(false);
        posStart = this.transform.position;
        hieuungxong = Resources.Load("Star2", typeof(GameObject)) as GameObject;
        khungchat.SetActive(true);
        textHdShow.GetComponent<Text>().text = textHd;
        
        StartCoroutine(tathd());
    }

    IEnumerator tathd()
    {
        yield return new WaitForSeconds(3);
        khungchat.SetActive(false);
        textHdShow.GetComponent<Text>().text = null;
    }

    private void OnMouseDown()
    {
        if (this.GetComponent<Collider2D>().enabled == true)
        {
            ControllerSound.sound.Amthanh1(2);
            // Every tap also locks the chicken buy button and destroys its chicken.
            BtMuaGa2.muaga2.kodcdungnua();
            dem++;

            this.GetComponent<Collider2D>().enabled = false;
            // Straightens the tool before it moves. It is tilted to 21 degrees again on the way
            // back.
            iTween.RotateTo(this.transform.gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 0.2f, "easetype", iTween.EaseType.linear));
            StartCoroutine(caocao());
        }

    }

    IEnumerator caocao()
    {
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(this.transform.gameObject, iTween.Hash("position", postarGetCayCao.position, "time", 0.8f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(datngoai[dem].gameObject, iTween.Hash("position", posdatlap[dem].position, "time", 0.8f, "easetype", iTween.EaseType.linear));

        Instantiate(effectdao, datngoai[dem].transform.position, Quaternion.identity);
        yield return new WaitForSeconds(0.8f);
        // Each tap adds 1/3, so three taps fill the bar and spawn the Star2 effect at
        // posEffectThanhTime.
        thanhtime.GetComponent<Image>().fillAmount += 1f / 3f;
        if (thanhtime.GetComponent<Image>().fillAmount >= 1)
        {
            Instantiate(hieuungxong, posEffectThanhTime.position, Quaternion.identity);
        }

        // The third tap makes dem 3 and ends the step, and the collider then stays off.
        if (dem < 3)
        {
            iTween.RotateTo(this.transform.gameObject, iTween.Hash("rotation", new Vector3(0, 0, 21), "time", 0.8f, "easetype", iTween.EaseType.linear));

            iTween.MoveTo(this.transform.gameObject, iTween.Hash("position", posStart, "time", 0.8f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(0.8f);
            this.GetComponent<Collider2D>().enabled = true;
        }
        else
        {
            yield return new WaitForSeconds(2f);
            backchuyen.SetActive(true);


            this.GetComponent<SpriteRenderer>().enabled = false;
            yield return new WaitForSeconds(1f);

            // Empties the shared bar so the next step starts from zero.
            thanhtime.GetComponent<Image>().fillAmount = 0;


            buoctuoi.SetActive(true);
            GameObject.Destroy(buoctrongcay.gameObject);
        }
    }
}
