/*
 * Switches the background music on nhacnen on and off. The static onMusic flag is shared by every
 * instance: Start applies it when the button loads, and click flips it. Each path sets the button
 * sprite to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtMusic : MonoBehaviour {

	public Sprite tat;
	public Sprite bat;
	public GameObject nhacnen;
	/// <summary>
	/// True means the music is muted: nhacnen's AudioSource is disabled and the sprite is bat.
	/// </summary>
	public static bool onMusic=false; 

	// Use this for initialization
	void Start () {
		if (onMusic) {
			if (gameObject.GetComponent <Image>() != null) {
				gameObject.GetComponent <Image>().sprite = bat;
			}
			nhacnen.GetComponent <AudioSource>().enabled=false;
		} else {
		
			if (!onMusic) {
				if (gameObject.GetComponent <Image>() != null) {
					gameObject.GetComponent <Image>().sprite = tat;
				}
				nhacnen.GetComponent <AudioSource>().enabled=true;
			}
		
		
		}
	}
	public void click(){

		// Plays this button's own click sound before the toggle.
		GetComponent<AudioSource> ().Play ();
		if (onMusic) 
		{
			onMusic=false;
			nhacnen.GetComponent <AudioSource>().enabled=true;
			gameObject.GetComponent <Image>().sprite = tat;


		}
		else
		{
			if (!onMusic) 
			{
				onMusic=true;
				nhacnen.GetComponent <AudioSource>().enabled=false;
				gameObject.GetComponent <Image>().sprite = bat;
			}
		}
	}
}
