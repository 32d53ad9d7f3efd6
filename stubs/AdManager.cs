// Stand-in for the ad service, which is not rebuilt: it shows nothing, and records and logs what it
// was asked to show.
using UnityEngine;

public static class AdManager
{
	public static int interstitialsShown;
	public static bool bannerShown;

	public static void Ads()
	{
		interstitialsShown++;
		Debug.Log("AdManager: interstitial shown");
	}

	public static void Banner(bool show)
	{
		bannerShown = show;
		Debug.Log("AdManager: banner " + (show ? "shown" : "hidden"));
	}
}
