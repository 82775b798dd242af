/*
 * Shows a harvest-screen plot in the growth stage held in the ControllerGame slot that soo
 * selects. Awake caches the seed, plant and flower children so that Start can apply the slot value
 * through showStatus. Stage 0 shows the btBangGia button, and stages 1 to 3 destroy it.
 */
using UnityEngine;

public class CsQuanLiTungLo_ThuHoach : MonoBehaviour 
{

	GameObject hatgiog;
	GameObject cayhoa;
	GameObject hoa;

	public int sttThuHoach;

	public GameObject btBangGia;

	public int soo;

	void Start ()
	{
		nhantrangthai(soo);
	}

	public void nhantrangthai(int so)
	{
		// Slot indices other than 0 to 7 leave the plot unchanged.
		switch(so)
		{
			case 0:
				showStatus(ControllerGame.s0);
			break;
			case 1:
				showStatus(ControllerGame.s1);
			break;
			case 2:
				showStatus(ControllerGame.s2);
			break;
			case 3:
				showStatus(ControllerGame.s3);
			break;
			case 4:
				showStatus(ControllerGame.s4);
			break;
			case 5:
				showStatus(ControllerGame.s5);
			break;
			case 6:
				showStatus(ControllerGame.s6);
			break;
			case 7:
				showStatus(ControllerGame.s7);
			break;

		}
	}


	void Awake()
	{
		hatgiog = transform.GetChild(0).gameObject;
		cayhoa = transform.GetChild(1).gameObject;
		hoa = transform.GetChild(1).GetChild(0).gameObject;
	}


	public void showStatus(int status)
	{
		// Status values outside 0 to 3 change nothing.
		switch(status)
		{
			case 0:
				btBangGia.SetActive(true);
				hatgiog.SetActive(false);
				cayhoa.SetActive(false);
			break;
			case 1:
				Destroy(btBangGia.gameObject);
				hatgiog.SetActive(true);
				cayhoa.SetActive(false);
			break;
			case 2:
				Destroy(btBangGia.gameObject);
				hatgiog.SetActive(false);
				cayhoa.SetActive(true);
			break;
			case 3:
				Destroy(btBangGia.gameObject);
				hatgiog.SetActive(false);
				cayhoa.SetActive(true);
				hoa.SetActive(false);
			break;
		}
	}
}
