/*
 * Holds the coin balance in a static field. It loads the balance from the PlayerPrefs key tongtien
 * in Start (0 if never saved) and writes it back on every refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControllerCoin : MonoBehaviour
{
    public static ControllerCoin coin;
    public Text showCoin;
    public static int CountCoin;
    private void Start()
    {
        coin = this;

        CountCoin = PlayerPrefs.GetInt("tongtien");
        showra0();
    }

    public void showra0()
    {
        showCoin.text = string.Empty + CountCoin;
        PlayerPrefs.SetInt("tongtien", CountCoin);
        PlayerPrefs.Save();
    }
 
    /// <summary>
    /// Buyers lower CountCoin first and then call this to play the coin sound, redraw and save.
    /// </summary>
    public void showra()
	    {
        GetComponent<AudioSource>().Play();


        showCoin.text = string.Empty + CountCoin;
        PlayerPrefs.SetInt("tongtien", CountCoin);
        PlayerPrefs.Save();
    }

}
