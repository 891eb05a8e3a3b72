using UnityEngine;
using GoogleMobileAds.Api;

public class AdsByWinAndLose : MonoBehaviour {
	public string adUnitId;

	private InterstitialAd interstitial;
	//--------------------------------------
	// Request Interstitial
	//--------------------------------------
	void Start () {
		interstitial = new InterstitialAd (adUnitId);
		AdRequest request = new AdRequest.Builder ().Build ();
		interstitial.LoadAd (request);
	}
	//--------------------------------------
	// Show Interstitial
	//--------------------------------------
	public void ShowAds(){
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
		}
	}
}
