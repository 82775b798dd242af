/*
 * Buy button for a helper animal. When tapped with at least 15 coins, it plays a sound, charges 15
 * coins, and has ControllerCoin show and save the new balance. It then asks BtShip to show its
 * second hint, stops its own pulsing and swaps CaoDat for Ga. With fewer coins it spawns the
 * BoxHetTien prefab loaded from Resources.
 */
using UnityEngine;

public class BtMuaGa2 : MonoBehaviour
{
    /// <summary>
    /// Set in Start. CayCaoTrongCay reaches kodcdungnua through it, so this Start must run before
    /// that tap.
    /// </summary>
    public static BtMuaGa2 muaga2;
    public GameObject CaoDat;
    public GameObject Ga;
    GameObject hetTien;
    public bool on = true;
    private void Start()
    {
        muaga2 = this;
        hetTien = Resources.Load("BoxHetTien", typeof(GameObject)) as GameObject;
    }

    private void OnMouseDown()
    {
        if (on==true && ControllerCoin.CountCoin>=15)
        {
            ControllerSound.sound.Amthanh1(0);
            this.GetComponent<Collider2D>().enabled = false;
            BtShip.ship.Hdngchoi(1);
            ControllerCoin.CountCoin -= 15;
            ControllerCoin.coin.showra();
            
            on = false;
            this.GetComponent<Animator>().enabled = false;
            this.transform.localScale = new Vector2(1, 1);
            Ga.SetActive(true);
            Destroy(CaoDat.gameObject);
        }
        else
        {
            Instantiate(hetTien, new Vector3(0, 0, -3), Quaternion.identity);
        }
    }
	
	public void kodcdungnua()
	{
		GetComponent<Collider2D>().enabled = false; 
		on = false;
		this.GetComponent<Animator>().enabled = false;
		this.transform.localScale = new Vector2(1, 1);
		Destroy(Ga.gameObject);
	}
}
