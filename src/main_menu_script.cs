using UnityEngine;

/// <summary>
/// The main menu, tagged "mainmenu": the banner ad and the no-ads purchase's outcome.
/// </summary>
public class main_menu_script : MonoBehaviour {

	public GameObject Btn_NoAds;
	public GameObject Purchase_Failed;

	/// <summary>
	/// Shows the banner while "removeAds" is true, the flag Level_Selection reads before an ad.
	/// </summary>
	public void CheckForBanner(){
		AdManager.Banner(PlayerPrefsX.GetBool("removeAds"));
	}

	public void AdsPurchased(){
		Btn_NoAds.SetActive(false);
	}

	public void AdsNotPurchased(){
		Purchase_Failed.SetActive(true);
	}
}
