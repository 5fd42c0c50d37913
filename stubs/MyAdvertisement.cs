// Stand-in for the ad service: no ad is ever loaded, nothing is shown, and ExitGame quits.
using UnityEngine;

public static class MyAdvertisement
{
	public static bool isAd() { return false; }
	public static void ShowFullNormal() { }
	public static void ExitGame() { Application.Quit(); }
}
