using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Shows the banner and the interstitials; one instance survives scene loads
/// </summary>
public class AdmobShowBanner : MonoBehaviour {

	public static AdmobShowBanner SINGLETON;

	/// <summary>
	/// 1 while the banner shows, 0 when hidden.
	/// </summary>
	public int showAd = 0;

	public string bannerUnitId = "ca-app-pub-0000000000000000/0000000001";
	public string interstitialUnitId = "ca-app-pub-0000000000000000/0000000002";

	BannerView bannerView;
	InterstitialAd interstitial;

	void Awake () {
		if (SINGLETON != null && SINGLETON != this) {
			Destroy(gameObject);
			return;
		}
		SINGLETON = this;
		DontDestroyOnLoad(gameObject);
		bannerView = new BannerView(bannerUnitId, AdSize.SmartBanner, AdPosition.Bottom);
		bannerView.LoadAd(new AdRequest.Builder().Build());
		// A loaded banner shows itself; it waits for ShowBanner instead.
		bannerView.Hide();
		interstitial = new InterstitialAd(interstitialUnitId);
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	// The No Ads purchase ("purchased" = 1) shows no more ads.
	bool NoAds () {
		return PlayerPrefs.GetInt("purchased", 0) == 1;
	}

	public void ShowBanner () {
		if (NoAds()) return;
		bannerView.Show();
		showAd = 1;
	}

	public void HideBanner () {
		bannerView.Hide();
		showAd = 0;
	}

	void ShowInterstitial () {
		if (NoAds()) return;
		if (interstitial.IsLoaded()) {
			interstitial.Show();
			interstitial.LoadAd(new AdRequest.Builder().Build());
		}
	}
}
