// Plain stand-in for the Google Mobile Ads plug-in, with no ad network behind it: the ads keep what
// was loaded and shown, and InterstitialAd.shows counts the interstitials shown.
namespace GoogleMobileAds.Api {

	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build() {
				return new AdRequest();
			}
		}
	}

	public class BannerView {
		public AdRequest loaded;
		public bool shown;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) {
		}

		public void LoadAd(AdRequest request) { loaded = request; }
		public void Show() { shown = true; }
		public void Hide() { shown = false; }
	}

	public class InterstitialAd {
		public AdRequest loaded;
		public static int shows;

		public InterstitialAd(string adUnitId) {
		}

		public void LoadAd(AdRequest request) { loaded = request; }
		public bool IsLoaded() { return loaded != null; }

		// An interstitial is shown once; the next one needs a new LoadAd.
		public void Show() {
			shows++;
			loaded = null;
		}
	}
}
