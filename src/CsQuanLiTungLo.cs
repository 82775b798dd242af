/*
 * Keeps one plot's growth timer in PlayerPrefs under the key names set in the inspector. Awake
 * runs first: it computes NowTime, loads the saved start, wait and random flag, and caches the
 * seed, plant and flower children. Start draws a fresh wait when the flag is 0 and, if a running
 * timer has lasted that long, finishes it through showStatus(3). That call either applies stage
 * sotrangthai and clears the timer, or shows the flowerless plant and starts the clock if none is
 * running.
 */
using UnityEngine;

public class CsQuanLiTungLo : MonoBehaviour 
{

	GameObject hatgiog;
	GameObject cayhoa;
	GameObject hoa;

	public int Startime;
	public int NowTime;

	public int sotrangthai;

	public int dcrandom;

	public string tenluu;
	public string namtrangthai;

	public string trangthairandom;
	public string nameluutarget;

	bool dcphep;

	int timeTarGet;
	
	void Start ()
	{
		if(dcrandom == 0)
		{
			dcrandom = 1;

			PlayerPrefs.SetInt(trangthairandom,1);
	
			// Random.Range with int bounds excludes the maximum, so the wait is 10 to 19 seconds.
			timeTarGet = Random.Range(10,20);

			PlayerPrefs.SetInt(nameluutarget,timeTarGet);
		}

		// A stored start of 0 means no timer is running; for example, start 262923 and now 262938
		// give 15, which completes a wait of 12.
		if(Startime > 0)
		{
			// Timestamps are seconds since 1 January 2000, so a wait may cross into a new month.
			if(NowTime - Startime >= timeTarGet)
			{
				dcphep = true;
				showStatus(3);
			}
		}

	}

	void Awake()
	{
		System.DateTime datetimenow = System.DateTime.Now;
		
		int ngay = (datetimenow.Date - new System.DateTime(2000, 1, 1)).Days;
		int gio = datetimenow.Hour;
		int phut = datetimenow.Minute;
		int giay = datetimenow.Second;

		// For example 4 January 2000 (day 3) at 01:02:03 gives 3*86400 + 3600 + 120 + 3 = 262923.
		NowTime =  (ngay*86400) + (gio*3600) + (phut*60) + giay;

		timeTarGet = PlayerPrefs.GetInt(nameluutarget);
		dcrandom = PlayerPrefs.GetInt(trangthairandom);


		Startime = PlayerPrefs.GetInt(tenluu);

		hatgiog = transform.GetChild(0).gameObject;
		cayhoa = transform.GetChild(1).gameObject;
		hoa = transform.GetChild(1).GetChild(0).gameObject;
	}


	public void showStatus(int status)
	{
		switch(status)
		{
			case 0:
				hatgiog.SetActive(false);
				cayhoa.SetActive(false);
			break;
			case 1:
				hatgiog.SetActive(true);
				cayhoa.SetActive(false);
			break;
			case 2:
				hatgiog.SetActive(false);
				cayhoa.SetActive(true);
			break;
			case 3:
				if(dcphep)
				{
					PlayerPrefs.SetInt(namtrangthai,sotrangthai);

					dcrandom = 0;
					PlayerPrefs.SetInt(trangthairandom,0);

					Startime = 0;
					PlayerPrefs.SetInt(tenluu,Startime);	


					if(sotrangthai == 1)
					{
						dcphep = false;
						hatgiog.SetActive(true);
						cayhoa.SetActive(false);
					}
					else if(sotrangthai == 2)
					{
						dcphep = false;
						hatgiog.SetActive(false);
						cayhoa.SetActive(true);
						hoa.SetActive(true);
					}

				}
				else if(!dcphep)
				{
					hatgiog.SetActive(false);
					cayhoa.SetActive(true);
					hoa.SetActive(false);

					if(Startime == 0)
					{
						System.DateTime datetimenow = System.DateTime.Now;
						
						int ngay = (datetimenow.Date - new System.DateTime(2000, 1, 1)).Days;
						int gio = datetimenow.Hour;
						int phut = datetimenow.Minute;
						int giay = datetimenow.Second;
						
						Startime =  (ngay*86400) + (gio*3600) + (phut*60) + giay;
						PlayerPrefs.SetInt(tenluu,Startime);	
					}
				}
			break;
		}
	}
}
