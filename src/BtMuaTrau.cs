/*
 * Buy button that charges 15 coins, refreshes and saves the balance, and shows BtShip's second
 * hint. It then stops its pulse animation and swaps CaoDat for Trau. With fewer than 15 coins it
 * spawns BoxHetTien.
 */
using UnityEngine;

public class BtMuaTrau : MonoBehaviour
{
    public static BtMuaTrau muatrau;
    public GameObject CaoDat;
    public GameObject Trau;
    GameObject hetTien;
    public bool on = true;
    private void Start()
    {
        muatrau = this;
        hetTien = Resources.Load("BoxHetTien", typeof(GameObject)) as GameObject;

    }

    private void OnMouseDown()
    {
        if (on==true && ControllerCoin.CountCoin >= 15)
        {
            
            // With the collider off, OnMouseDown no longer fires, so the purchase runs once.
            this.GetComponent<Collider2D>().enabled = false;

            BtShip.ship.Hdngchoi(1);
            ControllerCoin.CountCoin -= 15;
            ControllerCoin.coin.showra();
            
            on = false;
            this.GetComponent<Animator>().enabled = false;
            this.transform.localScale = new Vector2(1, 1);
            Trau.SetActive(true);
            Destroy(CaoDat.gameObject);
        }
        else
        {
            Instantiate(hetTien, new Vector3(0, 0, -3), Quaternion.identity);
        }
    }


	/// <summary>
	/// Locks the button at normal scale without charging and destroys Trau.
	/// </summary>
	public void kodcdungnua()
	{
		GetComponent<Collider2D>().enabled = false; 
		on = false;
		this.GetComponent<Animator>().enabled = false;
		this.transform.localScale = new Vector2(1, 1);
		Destroy(Trau.gameObject);
	}
}
