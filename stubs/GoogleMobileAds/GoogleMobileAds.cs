// Stand-in for the ad service's plugin, not the plugin itself: no ad is fetched or shown; showing
// an interstitial prints a line naming its ad unit.
using System;

namespace GoogleMobileAds.Api {
	public class AdRequest {
		public class Builder {
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class InterstitialAd {
		readonly string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request) { loaded = true; }
		public bool IsLoaded() { return loaded; }
		public void Show() { Console.WriteLine("Ad: interstitial for " + adUnitId + " shown"); }
	}
}
