/*
 * Helper animal that covers the planted hole in two taps. The first tap adds 0.3 to thanhtime,
 * plays the Spine dig animation with its dig effect, and moves dat[0]. The second adds 0.7 and
 * moves dat[1] and dat[2]. It then spawns Star2, shows the transition, resets the bar and swaps
 * ObjTrongCay for ObjTuoiCay. The collider stays off while each animation runs.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ConGaLapDat : MonoBehaviour
{
    public GameObject[] dat;
    public Transform[] posdat;

    GameObject effectDao, effecttime;
    bool giaidoan;

    public GameObject ObjTrongCay;
    public GameObject ObjTuoiCay;
    public GameObject backchuyen;
    public Image thanhtime;

    public Transform poseffecttime;
    private void Start()
    {
        // The dig effect must be the first child of this object.
        effectDao = this.gameObject.transform.GetChild(0).gameObject;

        effecttime = Resources.Load("Star2", typeof(GameObject)) as GameObject;
    }

    private void OnMouseDown()
    {
        if (this.GetComponent<Collider2D>().enabled == true)
        {

            


            this.GetComponent<AudioSource>().Play();

            // giaidoan turns true only inside boidithoi, so the second block cannot run on the
            // same tap.
            if (giaidoan == false)
            {
                // 0.3 here plus the later 0.7 fills the bar to 1.
                thanhtime.GetComponent<Image>().fillAmount += 0.3f;
                this.GetComponent<Collider2D>().enabled = false;


                this.GetComponent<SkeletonAnimation>().AnimationName = "boidat";
                effectDao.SetActive(true);
                ControllerSound.sound.Amthanh2(2);

                iTween.MoveTo(dat[0].gameObject, iTween.Hash("position", posdat[0].position, "time", 0.5f, "easetype", iTween.EaseType.linear));
                StartCoroutine(boidithoi());






            }

            if (giaidoan == true)
            {
                thanhtime.GetComponent<Image>().fillAmount += 0.7f;

                this.GetComponent<Collider2D>().enabled = false;


                this.GetComponent<SkeletonAnimation>().AnimationName = "boidat";
                effectDao.SetActive(true);


                iTween.MoveTo(dat[1].gameObject, iTween.Hash("position", posdat[1].position, "time", 0.5f, "easetype", iTween.EaseType.linear));
                iTween.MoveTo(dat[2].gameObject, iTween.Hash("position", posdat[2].position, "time", 0.3f, "easetype", iTween.EaseType.linear));
                StartCoroutine(boidithoi2());





            }

        }
    }


    IEnumerator boidithoi()
    {
        yield return new WaitForSeconds(0.3f);
        this.GetComponent<SkeletonAnimation>().AnimationName = "boidat2";
        effectDao.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        // Re-enabling the collider 0.5 s after the first tap opens the second stage. boidithoi2
        // never does this, so a third tap has no effect.
        this.GetComponent<Collider2D>().enabled = true;
        giaidoan = true;
    }



    IEnumerator boidithoi2()
    {
        yield return new WaitForSeconds(0.3f);
        this.GetComponent<SkeletonAnimation>().AnimationName = "boidat2";
        effectDao.SetActive(false);
        yield return new WaitForSeconds(0.2f);

        // About 0.5 s after the second tap the Star2 effect appears, the transition follows 1 s
        // later, and the step swap comes 1 s after that.
        Instantiate(effecttime, poseffecttime.position, Quaternion.identity);
        yield return new WaitForSeconds(1f);



        backchuyen.SetActive(true);
        yield return new WaitForSeconds(1f);
        thanhtime.GetComponent<Image>().fillAmount = 0;



        ObjTuoiCay.SetActive(true);
        GameObject.Destroy(ObjTrongCay.gameObject);
    }
}
