/*
 * Runs a digging step: each click on this object's 2D collider fills the thanhtiem bar and flies
 * dirt pieces from datbay through posTrungGian to their matching targetdat slots. With trangthai
 * false, a shovel click moves one piece and adds 0.25. With it true, the dog animates, two pieces
 * move and 0.5 is added. Once dem reaches 4, the object shows backChuyen and buoctrongcay, empties
 * the bar and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ControllerDaoHo : MonoBehaviour
{
    /// <summary>
    /// Start assigns this field to the last-started instance, so other code can reach it through
    /// this static field.
    /// </summary>
    static public ControllerDaoHo daodao;
    public GameObject backChuyen;
    public GameObject xeng;
    public GameObject effect;
    public GameObject buoctrongcay;
    public GameObject conchoDao;
    public GameObject effectchodao;
    public GameObject btnMuaCho;
    public GameObject[] datbay;
    public GameObject[] targetdat;
    public Transform posTrungGian;
    public Transform poseffectxong;//effecthoanthien
    /// <summary>
    /// The dog branch sets dem to this value: 2 on the first dog click, then 4 after chocho
    /// finishes with dem below 4.
    /// </summary>
    private int socho = 2;
    /// <summary>
    /// Counts the dirt pieces moved so far; when it reaches 4, either coroutine ends the step.
    /// </summary>
    private int dem;
    private GameObject effecthoanthien;
    public Image thanhtiem;
    public bool trangthai;

    void Start()
    {
        daodao = this;
        backChuyen.SetActive(false);
        // Loaded from a Resources asset and spawned at poseffectxong whenever the bar is exactly
        // full.
        effecthoanthien = Resources.Load("Star2", typeof(GameObject)) as GameObject;
    }

    void OnMouseDown()
    {
        // The collider is disabled while a coroutine animates, so it works as a lock and clicks
        // made during that time are ignored.
        if (GetComponent<Collider2D>().enabled)
        {
            ControllerSound.sound.Amthanh1(2);
            if (!trangthai)
            {
                // After a shovel click, the buy button no longer takes clicks or animates, and its
                // script is marked unused.
                btnMuaCho.GetComponent<Collider2D>().enabled = false;
                btnMuaCho.GetComponent<Animator>().enabled = false;
                btnMuaCho.GetComponent<MuaChoDaoHo>().sudung = false;
                btnMuaCho.transform.localScale = new Vector2(1, 1);
                thanhtiem.GetComponent<Image>().fillAmount += 0.25f;
                GetComponent<Collider2D>().enabled = false;
                // Incremented before InsEffect reads it, so shovel clicks one to four move
                // datbay[1] through datbay[4].
                dem++;
                xeng.GetComponent<Animator>().SetTrigger("Dao");
                StartCoroutine(InsEffect());
            }

            else if (trangthai)
            {
                thanhtiem.GetComponent<Image>().fillAmount += 0.5f;
                // For example, the first dog click sets dem to 2 and chocho moves datbay[1] and
                // datbay[2]. The second sets dem to 4 and moves datbay[3] and datbay[4], bringing
                // the bar to 0.5 plus 0.5, which is 1.
                dem = socho;
                GetComponent<Collider2D>().enabled = false;
                conchoDao.GetComponent<SkeletonAnimation>().AnimationName = "dao";
                ControllerSound.sound.Amthanh1(2);
                StartCoroutine(chocho());
            }
        }
    }

    private IEnumerator chocho()
    {
        yield return new WaitForSeconds(0.25f);
        Instantiate(effect, this.transform.position, Quaternion.identity);
        iTween.MoveTo(datbay[dem - 1].gameObject, iTween.Hash("position", posTrungGian.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(datbay[dem - 1].gameObject, iTween.Hash("position", targetdat[dem - 1].transform.position, "time", 0.3f, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.3f);
        ControllerSound.sound.Amthanh1(2);
        Instantiate(effect, this.transform.position, Quaternion.identity);
        iTween.MoveTo(datbay[dem].gameObject, iTween.Hash("position", posTrungGian.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.3f);
        conchoDao.GetComponent<AudioSource>().Play();
        
        iTween.MoveTo(datbay[dem].gameObject, iTween.Hash("position", targetdat[dem].transform.position, "time", 0.3f, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.3f);
        // The exact float comparison holds because steps of 0.25 and 0.5 add up to exactly 1.
        if (thanhtiem.GetComponent<Image>().fillAmount == 1)
        {
            Instantiate(effecthoanthien, poseffectxong.position, Quaternion.identity);
        }
        if (dem < 4)
        {
            GetComponent<Collider2D>().enabled = true;
            // Makes the next dog click jump dem to 4, which moves the final pair of pieces.
            socho = 4;
            conchoDao.GetComponent<SkeletonAnimation>().AnimationName = "dungim";
        }
            
        else if (dem == 4)
        {
            yield return new WaitForSeconds(0.3f);
            conchoDao.GetComponent<SkeletonAnimation>().AnimationName = "dungim";
            yield return new WaitForSeconds(1);
            backChuyen.SetActive(true);
            yield return new WaitForSeconds(1);
            // The shared bar is emptied before this object is destroyed, so it starts at zero for
            // whatever uses it next.
            thanhtiem.GetComponent<Image>().fillAmount = 0;
            buoctrongcay.SetActive(true);
            Destroy(gameObject);
        }
    }

    private IEnumerator InsEffect()
    {
        yield return new WaitForSeconds(0.25f);
        Instantiate(effect, this.transform.position, Quaternion.identity);
        iTween.MoveTo(datbay[dem].gameObject, iTween.Hash("position", posTrungGian.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(datbay[dem].gameObject, iTween.Hash("position", targetdat[dem].transform.position, "time", 0.3f, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.3f);
        if (thanhtiem.GetComponent<Image>().fillAmount == 1)
        {
            Instantiate(effecthoanthien, poseffectxong.position, Quaternion.identity);
        }
        
        if (dem < 4)
            GetComponent<Collider2D>().enabled = true;
        else
        {
            yield return new WaitForSeconds(0.3f);
            yield return new WaitForSeconds(1);
            backChuyen.SetActive(true);
            yield return new WaitForSeconds(1);
            thanhtiem.GetComponent<Image>().fillAmount = 0;
            buoctrongcay.SetActive(true);
            Destroy(gameObject);
        }
    }
}
