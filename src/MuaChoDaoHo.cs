/*
 * Sells the dog for 15 coins. A successful press disables this button, deducts and redisplays the
 * coins, shows the dog, destroys xengg and sets ControllerDaoHo.daodao.trangthai. Otherwise the
 * BoxHetTien prefab loaded in Start is spawned.
 */
using UnityEngine;

public class MuaChoDaoHo : MonoBehaviour {
    public GameObject xengg;
    public GameObject cho;
    public bool sudung;
    private GameObject hetTien;

	// Use this for initialization
	void Start () {
        hetTien = Resources.Load("BoxHetTien", typeof(GameObject)) as GameObject;
    }

	void OnMouseDown()
    {
        if (sudung== false && ControllerCoin.CountCoin >= 15)
        {
            // Disabling the collider first means later presses no longer reach this handler after
            // the purchase.
            GetComponent<Collider2D>().enabled = false;
            BtShip.ship.Hdngchoi(1);
            ControllerCoin.CountCoin -= 15;
            ControllerCoin.coin.showra();
            GetComponent<Animator>().enabled = false;
            // Resets the scale after stopping the Animator, so the button is not left at whatever
            // size the animation last set.
            transform.localScale = new Vector2(1,1);
            sudung = true;
            cho.SetActive(true);
            Destroy(xengg.gameObject);
            ControllerDaoHo.daodao.trangthai = true;
        }
        else
        {
            Instantiate(hetTien, new Vector3(0, 0, -3), Quaternion.identity);
        }
    }

    }
