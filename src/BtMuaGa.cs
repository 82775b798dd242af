/*
 * When on is true and the balance is at least 15, a click charges 15 coins, refreshes the coin
 * display, calls BtShip.ship.Hdngchoi(1), shows Ga, destroys Xeng and locks this button.
 * kodcdungnua, reachable through the static muaga, locks the button the same way but destroys Ga
 * instead.
 */
using UnityEngine;

public class BtMuaGa : MonoBehaviour 
{
  public static BtMuaGa muaga;
	public bool on=true;
	public GameObject Xeng,Ga;
	GameObject hetTien;
	void Start () 
  {
  muaga=this;
	hetTien=Resources.Load("BoxHetTien",typeof(GameObject)) as GameObject;	
	}
	void OnMouseDown()
	{
		if(on&&ControllerCoin.CountCoin>=15)
		 {ControllerSound.sound.Amthanh1(0);
		  GetComponent<Collider2D>().enabled=false;
		  BtShip.ship.Hdngchoi(1);
		  ControllerCoin.CountCoin-=15;
		  ControllerCoin.coin.showra();
		  on=false;
		  GetComponent<Animator>().enabled=false;
		  transform.localScale=new Vector2(1,1);
		  Ga.SetActive(true);
		  Destroy(Xeng.gameObject);}
    else
		{	
     Instantiate(hetTien, new Vector3(0, 0, -3), Quaternion.identity);
    }
	}
  public void kodcdungnua()
  {
  GetComponent<Collider2D>().enabled=false;
  on=false;
  GetComponent<Animator>().enabled=false;
  transform.localScale=new Vector2(1,1);
	Destroy(Ga.gameObject);
  }
}
