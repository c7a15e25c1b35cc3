/*
 * Internal contracts for platform ad clients: a banner goes through create, load with a request,
 * show or hide, and destroy, and an interstitial adds IsLoaded.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
	internal interface IGoogleMobileAdsBannerClient {
		void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);
		void LoadAd(AdRequest request);
		void ShowBannerView();
		void HideBannerView();
		void DestroyBannerView();
	}

	internal interface IGoogleMobileAdsInterstitialClient {
		void CreateInterstitialAd(string adUnitId);
		void LoadAd(AdRequest request);
		bool IsLoaded();
		void ShowInterstitial();
		void DestroyInterstitial();
	}
}
