/*
 * Exits through MyAdvertisement.ExitGame when isAd returns true, otherwise calls Application.Quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Home_Button_Yes : MonoBehaviour 
{
	void OnMouseDown()
  {
		if(MyAdvertisement.isAd())
		{ 
			MyAdvertisement.ExitGame();
		}
		else
		{
		 Application.Quit();
		}
		
	}
}
