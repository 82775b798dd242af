/*
 * Buy button that charges 15 coins, refreshes and saves the balance, shows BtShip's second hint,
 * stops its pulse animation and replaces xo with ngua. Without enough coins it spawns BoxHetTien
 * instead.
 */
using UnityEngine;

public class BtMuaNgua : MonoBehaviour
{
    public static BtMuaNgua muangua;
    public GameObject xo;
    public GameObject ngua;
    GameObject hettien;
    public bool on = true;
    private void Start()
    {
        muangua = this;
        hettien = Resources.Load("BoxHetTien", typeof(GameObject)) as GameObject;

    }

    private void OnMouseDown()
    {
        if (on==true && ControllerCoin.CountCoin >= 15)
        {
            
            // Turning the collider off stops further OnMouseDown calls, so the charge happens only
            // once.
            this.GetComponent<Collider2D>().enabled = false;
            
            
            BtShip.ship.Hdngchoi(1);
            ControllerCoin.CountCoin -= 15;
            ControllerCoin.coin.showra();
            
            on = false;
            this.GetComponent<Animator>().enabled = false;

            this.transform.localScale = new Vector2(1, 1);
            ngua.SetActive(true);
            Destroy(xo.gameObject);
        }
        else
        {
            Instantiate(hettien, new Vector3(0, 0, -3), Quaternion.identity);
        }
    }
	
	/// <summary>
	/// Locks the button without charging and destroys ngua.
	/// </summary>
	public void kodcdungnua()
	{
		GetComponent<Collider2D>().enabled = false; 
		on = false;
		this.GetComponent<Animator>().enabled = false;
		this.transform.localScale = new Vector2(1, 1);
		Destroy(ngua.gameObject);
	}
}
