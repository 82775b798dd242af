/*
 * Pauses or resumes all audio through AudioListener.pause, with the button sprite kept in step.
 * The static on flag is reapplied in Start and flipped by click.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtVolumm : MonoBehaviour {
	/// <summary>
	/// Starts true, so audio plays and the sprite is bat until the first click.
	/// </summary>
	public static bool on=true; 
	public Sprite tat;
	public Sprite bat;
	// Use this for initialization
	void Start () {
		if (on == true) {
			GetComponent<Image>().sprite=bat;
			AudioListener.pause=false;
		} else if (!on) {
			GetComponent<Image>().sprite=tat;
			AudioListener.pause=true;
		}
	}
	public void click(){
		// Plays the click sound on this button before the state change.
		GetComponent<AudioSource> ().Play ();
		if (on) {
			on=false;
			AudioListener.pause=true;
			GetComponent<Image>().sprite =tat;
		
		}
		else
			if(!on)
		{
			on=true;
			AudioListener.pause=false;
			GetComponent<Image>().sprite =bat;
		
		}

	}

}
