/*
 * Unfreezes time and destroys the given exit dialog when clicked.
 */
using UnityEngine;

public class Home_Button_No : MonoBehaviour
 {
	public GameObject boxExit;

	void OnMouseDown()
  {
		Time.timeScale = 1;
		Destroy(boxExit);
	}
}
