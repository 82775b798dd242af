/*
 * Shows the finished flower. The static ShowhoaChonLamDat.idhoashow picks both its sprite and its
 * name. The panel bounces into view, a star effect appears after 0.5 s, and the rotating light is
 * removed 2.5 s after that. While the panel is shown, the ship and buy-water buttons are locked.
 * nextVe saves the flower to the slot ControllerGame.indexdat, shows an ad and loads the SelectDat
 * scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ShowSanPham : MonoBehaviour {
    public GameObject anh;
    public GameObject quangsangxoay;
    public GameObject btShip;
    public GameObject BtMuaNuoc;
    public Image bonghoa;
    public Sprite[] anhhoa;
    public string[] tenhoa;
    public Text nameFlower;
    GameObject effect;

    void Start()
    {
        effect = Resources.Load("Star22", typeof(GameObject)) as GameObject;
        // idhoashow has to be a valid index in both anhhoa and tenhoa, because the same value
        // picks the image and the name.
        bonghoa.GetComponent<Image>().sprite = anhhoa[ShowhoaChonLamDat.idhoashow];
        nameFlower.GetComponent<Text>().text = tenhoa[ShowhoaChonLamDat.idhoashow];
        // Both buttons stay locked; this class never re-enables them.
        btShip.GetComponent<Collider2D>().enabled = false;
        BtMuaNuoc.GetComponent<Collider2D>().enabled = false;
        // The bounce lasts 0.5 s, the same as the first wait in xongde, so the star appears as the
        // scale settles.
        iTween.ScaleTo(anh.gameObject, iTween.Hash("scale", new Vector3(1, 1, 0), "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
        StartCoroutine(xongde());
    }
    /// <summary>
    /// Timeline from Start: the scale ends and the star is spawned at 0.5 s, and the rotating light
    /// is destroyed at 3.0 s.
    /// </summary>
    IEnumerator xongde()
    {
        yield return new WaitForSeconds(0.5f);
        Instantiate(effect,anh.transform.position, Quaternion.identity);
        yield return new WaitForSeconds(2.5f);
       
        Destroy(quangsangxoay.gameObject);
    }

     /// <summary>
     /// The slot is written twice: once before the ad and the scene load, and again afterwards with
     /// the values current at that point.
     /// </summary>
     public void nextVe()
    {
        modatra(ControllerGame.indexdat);
        MyAdvertisement.ShowFullNormal();
        Application.LoadLevel("SelectDat");
        modatra(ControllerGame.indexdat);
    }

    /// <summary>
    /// Maps slot index momo (0 to 12) to slot number momo+1. It stores the flower id under
    /// hoatrongdat{n} and the value 2 under sttSV{n}.0, then saves the prefs. For example, momo 4
    /// writes hoatrongdat5 and sttSV5.0. An index outside 0 to 12 writes nothing.
    /// </summary>
    void modatra(int momo)
    {
        switch(momo)
        {
            case 0:
                {
                    // This case writes in the opposite order to the others and saves once. Both
                    // keys are set before Save, so the stored result is the same.
                    PlayerPrefs.SetInt("sttSV1.0", 2);
                    PlayerPrefs.SetInt("hoatrongdat1", ShowhoaChonLamDat.idhoashow);
                    PlayerPrefs.Save();
                    break;
                }
            case 1:
                {
                    PlayerPrefs.SetInt("hoatrongdat2", ShowhoaChonLamDat.idhoashow);
                    PlayerPrefs.Save();
                    PlayerPrefs.SetInt("sttSV2.0", 2);
                    PlayerPrefs.Save();
                    break;
                }
            case 2:
                {
                    PlayerPrefs.SetInt("hoatrongdat3", ShowhoaChonLamDat.idhoashow);
                    PlayerPrefs.Save();
                    PlayerPrefs.SetInt("sttSV3.0", 2);
                    PlayerPrefs.Save();
                    break;
                }
            case 3:
                {
                    PlayerPrefs.SetInt("hoatrongdat4", ShowhoaChonLamDat.idhoashow);
                    PlayerPrefs.Save();
                    PlayerPrefs.SetInt("sttSV4.0", 2);
                    PlayerPrefs.Save();
                    break;
                }
            case 4:
                {
                    PlayerPrefs.SetInt("hoatrongdat5", ShowhoaChonLamDat.idhoashow);
                    PlayerPrefs.Save();
                    PlayerPrefs.SetInt("sttSV5.0", 2);
                    PlayerPrefs.Save();
                    break;
                }
            case 5:
                {
                    PlayerPrefs.SetInt("hoatrongdat6", ShowhoaChonLamDat.idhoashow);
                    PlayerPrefs.Save();
                    PlayerPrefs.SetInt("sttSV6.0", 2);
                    PlayerPrefs.Save();
                    break;
                }
            case 6:
                {
                    PlayerPrefs.SetInt("hoatrongdat7", ShowhoaChonLamDat.idhoashow);
                    PlayerPrefs.Save();
                    PlayerPrefs.SetInt("sttSV7.0", 2);
                    PlayerPrefs.Save();
                    break;
                }
            case 7:
                {
                    PlayerPrefs.SetInt("hoatrongdat8", ShowhoaChonLamDat.idhoashow);
                    PlayerPrefs.Save();
                    PlayerPrefs.SetInt("sttSV8.0", 2);
                    PlayerPrefs.Save();
                    break;
                }
            case 8:
                {
                    PlayerPrefs.SetInt("hoatrongdat9", ShowhoaChonLamDat.idhoashow);
                    PlayerPrefs.Save();
                    PlayerPrefs.SetInt("sttSV9.0", 2);
                    PlayerPrefs.Save();
                    break;
                }
            case 9:
                {
                    PlayerPrefs.SetInt("hoatrongdat10", ShowhoaChonLamDat.idhoashow);
                    PlayerPrefs.Save();
                    PlayerPrefs.SetInt("sttSV10.0", 2);
                    PlayerPrefs.Save();
                    break;
                }
            case 10:
                {
                    PlayerPrefs.SetInt("hoatrongdat11", ShowhoaChonLamDat.idhoashow);
                    PlayerPrefs.Save();
                    PlayerPrefs.SetInt("sttSV11.0", 2);
                    PlayerPrefs.Save();
                    break;
                }
            case 11:
                {
                    PlayerPrefs.SetInt("hoatrongdat12", ShowhoaChonLamDat.idhoashow);
                    PlayerPrefs.Save();
                    PlayerPrefs.SetInt("sttSV12.0", 2);
                    PlayerPrefs.Save();
                    break;
                }
            case 12:
                {
                    PlayerPrefs.SetInt("hoatrongdat13", ShowhoaChonLamDat.idhoashow);
                    PlayerPrefs.Save();
                    PlayerPrefs.SetInt("sttSV13.0", 2);
                    PlayerPrefs.Save();
                    break;
                }
                

        }
      
    }
}
