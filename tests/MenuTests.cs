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
}
