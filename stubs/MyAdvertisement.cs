// Stand-in for the game's ad service wrapper: there is no ad network here, so no ad is ever shown
// and ExitGame simply quits.
using UnityEngine;

public static class MyAdvertisement
{
    public static void ShowFullNormal() { }

    public static bool isAd() => false;

    public static void ExitGame() => Application.Quit();
}
