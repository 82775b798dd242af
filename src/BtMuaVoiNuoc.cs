/*
 * Buy button for the water stage. With at least 15 coins it plays a sound, charges 15 and saves
 * the balance. It then asks BtShipNuoc, not BtShip, for its second hint and replaces binhbom with
 * maybom. Otherwise it spawns BoxHetTien.
 */
using UnityEngine;

public class BtMuaVoiNuoc : MonoBehaviour
{
    public static BtMuaVoiNuoc muanuoc;
    public GameObject binhbom;
    public GameObject maybom;
    GameObject hetTien;
    public bool on = true;
    private void Start()
    {
        muanuoc = this;
        hetTien = Resources.Load("BoxHetTien", typeof(GameObject)) as GameObject;
    }

    private void OnMouseDown()
    {
        if (on==true && ControllerCoin.CountCoin>=15)
        {
            ControllerSound.sound.Amthanh1(0);
            this.GetComponent<Collider2D>().enabled = false;
            
            // Needs BtShipNuoc's Start to have set shipnc first.
            BtShipNuoc.shipnc.Hdngchoi(1);
            ControllerCoin.CountCoin -= 15;
            ControllerCoin.coin.showra();
            
            on = false;
            this.GetComponent<Animator>().enabled = false;
            this.transform.localScale = new Vector2(1, 1);
            maybom.SetActive(true);
            Destroy(binhbom.gameObject);
        }
        else
        {
            Instantiate(hetTien, new Vector3(0, 0, -3), Quaternion.identity);
        }
    }
	
	/// <summary>
	/// Locks the button without charging and destroys maybom.
	/// </summary>
	public void kodcdungnua()
	{
		GetComponent<Collider2D>().enabled = false; 
		on = false;
		this.GetComponent<Animator>().enabled = false;
		this.transform.localScale = new Vector2(1, 1);
		Destroy(maybom.gameObject);
	}
}
