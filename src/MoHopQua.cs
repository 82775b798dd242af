/*
 * Start reads a PlayerPrefs int for each btMuaHoa button, keyed by the button's name. Locked
 * buttons (0) go with their anhqua sprite into two parallel lists; saved ones (1) are unlocked by
 * enabling the Button and destroying its first child. Each chaychay call picks one locked entry at
 * random, saves it as 1, removes it from both lists, unlocks it and runs chay. chay flies the
 * entry's sprite out of the box, hides the box and shows an ad.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MoHopQua : MonoBehaviour {
    public GameObject BtMoQua;
    GameObject hopquadong;
    GameObject hopquamo;
    GameObject hoa;
    GameObject phaohoa;
    public Sprite[] anhqua;
    public Button[] btMuaHoa;
   /// <summary>
   /// Must have at least as many elements as btMuaHoa, and anhqua is read by the same index.
   /// </summary>
   public int[] key;
    Sprite dcnhan;
    Button dcmo;
    int rd;
    ArrayList AnhHoa=new ArrayList();
    ArrayList MyBt=new ArrayList();
    public Sprite xongqua;
    void Awake()
    {
        // Relies on child order: children 0 to 3 are taken by index and must all exist.
        hopquadong = transform.GetChild(0).gameObject;
        hopquamo = transform.GetChild(1).gameObject;
        hoa = transform.GetChild(2).gameObject;
        phaohoa = transform.GetChild(3).gameObject;
    }

    void Start()
    {
        for(int i=0;i<btMuaHoa.Length;i++)
        {
            key[i]=PlayerPrefs.GetInt(btMuaHoa[i].name);
        }

        for (int i = 0; i < btMuaHoa.Length; i++)
        {
            // Values other than 0 or 1 leave the button neither listed nor unlocked.
            if (key[i] == 0)
            {
                MyBt.Add(btMuaHoa[i]);
                AnhHoa.Add(anhqua[i]);
            }else if (key[i] == 1)
            {
                btMuaHoa[i].GetComponent<Button>().enabled = true;
                Destroy(btMuaHoa[i].gameObject.transform.GetChild(0).gameObject);
            }
        }

        // With every flower already unlocked, chaychay only finishes the open button, before any tap.
        if(MyBt.Count==0)
        {
            chaychay();
        }
    }

    public void chaychay()
    {
        if (MyBt.Count > 0)
        {
            GetComponent<SpriteRenderer>().enabled = true;
            GetComponent<Collider2D>().enabled = true;
            // With 3 locked entries, rd is 0, 1 or 2, and the same index is read and removed from
            // both lists, so sprite and button stay paired.
            rd = Random.Range(0,MyBt.Count);
            dcnhan = AnhHoa[rd] as Sprite;
            dcmo = MyBt[rd] as Button;
            // Stored before any animation, so the unlock is recorded even if the scene is left
            // mid-animation.
            PlayerPrefs.SetInt(dcmo.name, 1);
                    MyBt.RemoveAt(rd);
                    AnhHoa.RemoveAt(rd);
            StartCoroutine(chay());
            dcmo.GetComponent<Button>().enabled = true;
            if (dcmo.gameObject.transform.GetChild(0).gameObject != null)
            {
                Destroy(dcmo.gameObject.transform.GetChild(0).gameObject);
            }
        }

        // When nothing is left to unlock the open button is disabled and shows the finished
        // sprite; Start calls this too when the list is already empty.
        if(MyBt.Count==0)
        {
            BtMoQua.GetComponent<Collider2D>().enabled=false;
            BtMoQua.GetComponent<SpriteRenderer>().sprite=xongqua;
        }
    }

    IEnumerator chay()
    {
        iTween.MoveTo(hopquadong.gameObject,iTween.Hash("position",new Vector3(-0.02f,-0.67f,0),"time",0.5f,"easetype",iTween.EaseType.easeOutBounce));
        
        yield return new WaitForSeconds(1f);
        iTween.ScaleTo(hopquadong.gameObject,iTween.Hash("scale",new Vector3(0.02f,0.03f,0),"time",0.3f,"easetype",iTween.EaseType.linear) );
        yield return new WaitForSeconds(0.3f);
        hoa.GetComponent<SpriteRenderer>().sprite=dcnhan;
        iTween.ScaleTo(hopquadong.gameObject,iTween.Hash("scale",new Vector3(0.018f,0.028f,0),"time",0.1f,"easetype",iTween.EaseType.linear) );
        yield return new WaitForSeconds(0.1f);

        // Parking it at y -4.3 lets the next run's MoveTo bounce it back up to -0.67.
        hopquadong.transform.position = new Vector2(-0.02f,-4.3f);
         hopquamo.SetActive(true);

        iTween.MoveTo(hoa.gameObject, iTween.Hash("position", phaohoa.transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(hoa.gameObject, iTween.Hash("rotation", new Vector3(0, 0, 720), "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(hoa.gameObject, iTween.Hash("scale", new Vector3(0.019f, 0.019f, 0), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.6f);
        phaohoa.SetActive(true);
        yield return new WaitForSeconds(3.5f);

        // Reached 5.5 s into the run (1+0.3+0.1+0.6+3.5); the tap target stays off until the next
        // chaychay.
        GetComponent<Collider2D>().enabled = false;
        GetComponent<SpriteRenderer>().enabled = false;
        hopquamo.SetActive(false);
        phaohoa.SetActive(false);
        // Reset, so the next reveal starts the sprite hidden at the same spot.
        hoa.transform.localScale = new Vector2(0f, 0f);
        hoa.transform.position = new Vector2(0.091f,-0.573f);

        yield return new WaitForSeconds(0.1f);
        MyAdvertisement.ShowFullNormal();
        // BtMoQua.tiep reactivates this object before calling chaychay again.
        gameObject.SetActive(false);
    }
}
