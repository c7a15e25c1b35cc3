using Soomla;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {
	SplashScreen Splash() {
		Launch();
		SplashScreen splash = Make<SplashScreen>();
		splash.logo = new GameObject("logo");
		new GameObject("grey_splash");
		return splash;
	}

	[Fact]
	public void Splash_after_four_seconds_shows_the_menu_music_and_banner_then_fades() {
		SplashScreen splash = Splash();
		Engine.Play(3.9f);
		Assert.NotNull(GameObject.Find("grey_splash"));
		Assert.False(AudioController.Instance.audio.isPlaying);
		Engine.Play(0.1f);
		Assert.Null(GameObject.Find("grey_splash"));
		Assert.False(splash.logo.activeSelf);
		Assert.True(AudioController.Instance.audio.isPlaying);
		Assert.Equal("menu", AudioController.Instance.audio.clip.name);
		Assert.Equal(1, AdmobShowBanner.SINGLETON.showAd);
		Assert.Equal(1f, GUI.color.a, 3);
		Engine.Play(0.5f);
		Assert.Equal(0.5f, GUI.color.a, 3);
		Engine.Play(0.5f);
		Assert.Equal(0f, GUI.color.a, 3);
	}

	[Fact]
	public void Splash_shows_no_banner_once_no_ads_is_bought() {
		Splash();
		PlayerPrefs.SetInt("purchased", 1);
		Engine.Play(4f);
		Assert.Equal(0, AdmobShowBanner.SINGLETON.showAd);
		PlayerPrefs.SetInt("purchased", 0);
		AdmobShowBanner.SINGLETON.ShowBanner();
		PlayerPrefs.SetInt("purchased", 1);
		Engine.Frame();
		Assert.Equal(0, AdmobShowBanner.SINGLETON.showAd);
	}

	[Fact]
	public void No_ads_on_android_buys_nothing_unpaid_and_when_paid_hides_its_button_and_the_ads() {
		Launch();
		AdsPritaRen.deleteCanvas = true;
		Application.platform = RuntimePlatform.Android;
		MenuButton noAds = Button(MenuButton.ButtonType.noAdsBtn, "NoAdsBtn");
		Engine.Frame();
		AdmobShowBanner.SINGLETON.ShowBanner();
		noAds.SendMessage("OnClick");
		Engine.Play(0.3f);
		Assert.Equal(0, PlayerPrefs.GetInt("purchased", 0));
		Assert.True(noAds.gameObject.activeSelf);
		Assert.Equal(1, AdmobShowBanner.SINGLETON.showAd);
		Billing.paid = true;
		noAds.SendMessage("OnClick");
		Engine.Play(0.3f);
		Assert.Equal(1, PlayerPrefs.GetInt("purchased", 0));
		Assert.False(noAds.gameObject.activeSelf);
		Assert.Equal(0, AdmobShowBanner.SINGLETON.showAd);
		AdmobShowBanner.SINGLETON.ShowBanner();
		Assert.Equal(0, AdmobShowBanner.SINGLETON.showAd);
	}

	[Fact]
	public void No_ads_off_a_device_sets_the_editor_message_and_restore_asks_the_store_once() {
		Launch();
		AdsPritaRen.deleteCanvas = true;
		MenuButton noAds = Button(MenuButton.ButtonType.noAdsBtn);
		MenuButton restore = Button(MenuButton.ButtonType.restoreBtn);
		int restores = 0;
		StoreEvents.OnRestoreTransactionsFinished += success => restores++;
		Engine.Frame();
		noAds.SendMessage("OnClick");
		restore.SendMessage("OnClick");
		restore.SendMessage("OnClick");
		Engine.Play(0.3f);
		Assert.Equal("thank for your purchase!", MenuButton.errorMsg);
		Assert.Equal(1, restores);
		Assert.Equal(0, PlayerPrefs.GetInt("purchased", 0));
	}
}
