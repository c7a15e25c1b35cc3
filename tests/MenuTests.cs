/*
 * Tests the menu layer by driving components through a simulated engine: splash timing, the ad
 * banner and no-ads purchase, restore, language, scene-loading buttons, sound, level windows,
 * next-level unlocking, pause, share and store assets. Each test builds its objects, usually calls
 * Launch and runs one Engine.Frame so components start, then sends "OnClick" messages and advances
 * time with Engine.Play. Assertions read shared static state such as PlayerPrefs,
 * AdmobShowBanner.SINGLETON.showAd, Application.loadedLevelName, currentLevel and unlockedLevelId.
 * Many tests set AdsPritaRen.deleteCanvas before the first frame, since the rate test shows menu
 * buttons stay hidden until it is set.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using Soomla;
using Soomla.Store;
using UnityEngine;
using Xunit;
using static GameConfig;
using static MenuButton;
using static MenuWindowCntr;

public class MenuTests : GameTest {
	/// <summary>
	/// Builds a splash with a logo and a "grey_splash" object, which the splash tests expect to
	/// vanish at the four-second mark.
	/// </summary>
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
		// At 3.9 seconds nothing has switched yet; splitting off the last 0.1 seconds proves the
		// switch is not early.
		Engine.Play(3.9f);
		Assert.NotNull(GameObject.Find("grey_splash"));
		Assert.False(AudioController.Instance.audio.isPlaying);
		Engine.Play(0.1f);
		Assert.Null(GameObject.Find("grey_splash"));
		Assert.False(splash.logo.activeSelf);
		Assert.True(AudioController.Instance.audio.isPlaying);
		Assert.Equal(1, AdmobShowBanner.SINGLETON.showAd);
		// The fade runs one second after the switch: alpha is 1 at the switch, 0.5 half a second
		// later and 0 after the full second.
		Assert.Equal(1f, GUI.color.a, 3);
		Engine.Play(0.5f);
		Assert.Equal(0.5f, GUI.color.a, 3);
		Engine.Play(0.5f);
		Assert.Equal(0f, GUI.color.a, 3);
	}

	[Fact]
	public void Splash_shows_no_banner_once_no_ads_is_bought() {
		Splash();
		// The purchase flag is set before the four seconds elapse, so the splash never raises the
		// banner.
		PlayerPrefs.SetInt("purchased", 1);
		Engine.Play(4f);
		Assert.Equal(0, AdmobShowBanner.SINGLETON.showAd);
		// A banner shown while unpurchased is dropped back to 0 within one frame once the flag is
		// set.
		PlayerPrefs.SetInt("purchased", 0);
		AdmobShowBanner.SINGLETON.ShowBanner();
		PlayerPrefs.SetInt("purchased", 1);
		Engine.Frame();
		Assert.Equal(0, AdmobShowBanner.SINGLETON.showAd);
	}

	[Fact]
	public void No_ads_on_android_buys_nothing_unpaid_and_when_paid_hides_its_button_and_the_ads() {
		Launch();
		// Platform and canvas are set before the first frame so the no-ads button is live and
		// takes the Android path.
		AdsPritaRen.deleteCanvas = true;
		Application.platform = RuntimePlatform.Android;
		MenuButton noAds = Button(ButtonType.noAdsBtn, "NoAdsBtn");
		Engine.Frame();
		AdmobShowBanner.SINGLETON.ShowBanner();
		noAds.SendMessage("OnClick");
		// With Billing.paid false the click leaves the pref at 0, the button visible and the
		// banner still showing.
		Engine.Play(0.3f);
		Assert.Equal(0, PlayerPrefs.GetInt("purchased", 0));
		Assert.True(noAds.gameObject.activeSelf);
		Assert.Equal(1, AdmobShowBanner.SINGLETON.showAd);
		Billing.paid = true;
		noAds.SendMessage("OnClick");
		Engine.Play(0.3f);
		// Once paid, the pref is 1, the button hides, the banner hides, and a later ShowBanner
		// call no longer raises showAd.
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
		MenuButton noAds = Button(ButtonType.noAdsBtn);
		MenuButton restore = Button(ButtonType.restoreBtn);
		int restores = 0;
		// Counts restore-finished events, so the two restore clicks below must reach the store
		// only once.
		StoreEvents.OnRestoreTransactionsFinished += success => restores++;
		Engine.Frame();
		noAds.SendMessage("OnClick");
		restore.SendMessage("OnClick");
		restore.SendMessage("OnClick");
		Engine.Play(0.3f);
		// Off Android the no-ads click does not purchase; it only sets the editor message, and the
		// pref stays 0.
		Assert.Equal("thank for your purchase!", MenuButton.errorMsg);
		Assert.Equal(1, restores);
		Assert.Equal(0, PlayerPrefs.GetInt("purchased", 0));
	}

	[Fact]
	public void Language_follows_the_system_translates_labels_and_a_button_switches_and_reloads() {
		// The culture is set before Texts exists and before Launch, so the Spanish table is loaded
		// from the start.
		CultureInfo.CurrentUICulture = new CultureInfo("es");
		Make<Texts>();
		UILabel label = Label("Sound");
		label.gameObject.AddComponent<LabelLang>();
		TextMesh mesh = Make<TextMesh>();
		mesh.text = "Activate";
		// isTextMesh makes LabelLang translate the TextMesh text instead of a UILabel.
		mesh.gameObject.AddComponent<LabelLang>().isTextMesh = true;
		Launch();
		Engine.Frame();
		Assert.Equal("Sonido", label.text);
		Assert.Equal("Activar", mesh.text);
		Button(ButtonType.langBra).SendMessage("OnClick");
		Engine.Frame();
		// The langBra button swaps the table to Portuguese, including the purchase message.
		Assert.Equal("Som", Texts.lang["sound"]);
		Assert.Equal("Obrigado pela sua compra", Texts.lang["thank you for your purchase"]);
		// Exactly one Texts object remains after the switch, so reloading does not duplicate it.
		Assert.Equal(1, Engine.objects.Count(g => g.GetComponent<Texts>()));
		// Even after SetES, a fresh Texts under a French culture falls back to the English
		// entries.
		CultureInfo.CurrentUICulture = new CultureInfo("fr");
		Texts.SetES();
		Engine.Reset();
		Make<Texts>();
		Assert.Equal("Sound", Texts.lang["sound"]);
	}

	[Fact]
	public void Language_popup_lists_the_language_assets_and_sets_the_choice() {
		Localization localization = Make<Localization>();
		// The null entry must be skipped and the "stale" item cleared, leaving only the two asset
		// names.
		localization.languages = new[] { new TextAsset { name = "English" }, null, new TextAsset { name = "Spanish" } };
		localization.currentLanguage = "English";
		UIPopupList list = Make<LanguageSelection>().GetComponent<UIPopupList>();
		list.items.Add("stale");
		Engine.Frame();
		Assert.Equal(new[] { "English", "Spanish" }, list.items);
		Assert.Equal("English", list.value);
		// Setting the list value writes the choice back to the localization component.
		list.value = "Spanish";
		Assert.Equal("Spanish", localization.currentLanguage);
	}

	[Fact]
	public void Menu_buttons_load_their_scene_with_a_click_and_menu_shows_the_banner() {
		Launch();
		// Maps each button type to the scene name it loads; back returns to the start menu.
		var scenes = new Dictionary<MenuButton.ButtonType, string> {
			{ ButtonType.menu, startMenu }, { ButtonType.showLevels, levelsMenu },
			{ ButtonType.loadChocolate, chocolateSubmenu }, { ButtonType.back, startMenu },
			{ ButtonType.loadCaramelo, carameloSubmenu }, { ButtonType.loadAlgodon, algadonSubmenu },
			{ ButtonType.loadOptions, options }, { ButtonType.loadAbout, about },
			{ ButtonType.loadHelp, help },
		};
		foreach (var scene in scenes) {
			Button(scene.Key).SendMessage("OnClick");
			Engine.Frame();
			Assert.Equal(scene.Value, Application.loadedLevelName);
		}
		// Every click plays one sound, so nine buttons give nine played clips; the banner is
		// raised once.
		Assert.Equal(scenes.Count, AudioController.Instance.audio.played.Count);
		Assert.Equal(1, AdmobShowBanner.SINGLETON.showAd);
		foreach (string method in new[] { "LoadOptions", "LoadAbout", "LoadHelp" }) {
			Make<ScenesLoader>().SendMessage(method);
			Engine.Frame();
			// The loaded scene is the method name minus "Load", lowercased: "LoadOptions" gives
			// "options".
			Assert.Equal(method.Substring(4).ToLower(), Application.loadedLevelName);
		}
	}

	[Fact]
	public void Menu_buttons_only_click_while_the_ads_canvas_is_up_with_a_connection() {
		Launch();
		// With no connection the canvas deactivates on its first frame and buttons load their
		// scenes.
		Application.internetReachability = NetworkReachability.NotReachable;
		AdsPritaRen canvas = Make<AdsPritaRen>();
		Engine.Frame();
		Assert.False(canvas.gameObject.activeSelf);
		Button(ButtonType.showLevels).SendMessage("OnClick");
		Engine.Frame();
		Assert.Equal(levelsMenu, Application.loadedLevelName);
		Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		// With a carrier connection a new canvas stays up and blocks the about button.
		canvas = Make<AdsPritaRen>();
		MenuButton button = Button(ButtonType.loadAbout);
		Engine.Frame();
		button.SendMessage("OnClick");
		Engine.Frame();
		Assert.True(canvas.gameObject.activeSelf);
		Assert.Equal(levelsMenu, Application.loadedLevelName);
		// The blocked click still plays its sound: two clips, one for showLevels and one for the
		// blocked click.
		Assert.Equal(2, AudioController.Instance.audio.played.Count);
		canvas.OnClick();
		button.SendMessage("OnClick");
		Engine.Frame();
		Assert.Equal(about, Application.loadedLevelName);
		// After canvas.OnClick the button works and the canvas reference tests false, as for a
		// destroyed object.
		Assert.False(canvas);
	}

	[Fact]
	public void Sound_is_read_back_and_toggles_volume_sprite_label_pref_and_music() {
		// Sound is stored off before Launch, so the first frame must show the off sprite and the
		// "Activate" label.
		PlayerPrefs.SetInt("soundIsOn", 0);
		Launch();
		UISprite sprite = Button(ButtonType.sound).gameObject.AddComponent<UISprite>();
		UILabel label = Button(ButtonType.soundBtnLbl).gameObject.AddComponent<UILabel>();
		Engine.Frame();
		Assert.Equal("nosound_0", sprite.spriteName);
		Assert.Equal("Activate", label.text);
		// Clicking the sprite turns sound on: sprite name, full volume, pref 1 and music playing.
		sprite.SendMessage("OnClick");
		Assert.Equal("sound_sprite_0", sprite.spriteName);
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(1, PlayerPrefs.GetInt("soundIsOn"));
		Assert.True(AudioController.Instance.audio.isPlaying);
		// Clicking the label turns sound off again; the label reads "Activate" once more.
		label.SendMessage("OnClick");
		Assert.Equal("Activate", label.text);
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(0, PlayerPrefs.GetInt("soundIsOn"));
	}

	[Fact]
	public void Rate_and_no_ads_show_once_the_canvas_closes_rate_opens_the_store_and_leaderboards_show() {
		Launch();
		MenuButton rate = Button(ButtonType.rate, "RateBtn");
		GameObject noAds = new GameObject("NoAdsBtn");
		MenuButton boards = Button(ButtonType.leaderboards);
		Engine.Frame();
		// While the canvas exists both the rate button and the NoAdsBtn object stay hidden.
		Assert.False(rate.gameObject.activeSelf || noAds.activeSelf);
		AdsPritaRen.deleteCanvas = true;
		Engine.Frame();
		Assert.True(rate.gameObject.activeSelf && noAds.activeSelf);
		rate.SendMessage("OnClick");
		boards.SendMessage("OnClick");
		Assert.Equal(rateAndroidLink, Application.openedURL);
		Assert.Equal(1, Social.leaderboardUIShown);
	}

	[Fact]
	public void A_level_button_shows_an_interstitial_and_loading_then_loads_the_level_a_second_later() {
		Launch();
		AdsPritaRen.deleteCanvas = true;
		int shows = InterstitialAd.shows;
		MenuButton lvl5 = InPanel(ButtonType.lvl5);
		Engine.Frame();
		lvl5.SendMessage("OnClick");
		// The click shows the "Loading" object beside the button's panel, hides the panel and
		// shows one interstitial.
		Assert.True(lvl5.transform.parent.parent.FindChild("Loading").gameObject.activeSelf);
		Assert.False(lvl5.transform.parent.gameObject.activeSelf);
		Assert.Equal("segundo_nivel_caramelo", currentLevel);
		Assert.Equal(shows + 1, InterstitialAd.shows);
		// The load waits about a second: nothing at 0.9 seconds, the level at 1.1.
		Engine.Play(0.9f);
		Assert.Equal("", Application.loadedLevelName);
		Engine.Play(0.2f);
		Assert.Equal("segundo_nivel_caramelo", Application.loadedLevelName);
		// Here the button sits three levels deep, so "Loading" is found three parents up.
		MenuButton restart = InPanel(ButtonType.restart, 3);
		Engine.Frame();
		restart.SendMessage("OnClick");
		Assert.True(restart.transform.parent.parent.parent.FindChild("Loading").gameObject.activeSelf);
		Engine.Play(1.1f);
		Assert.Equal(shows + 2, InterstitialAd.shows);
		// After the delay a second interstitial has shown and the restart button no longer exists.
		Assert.False(restart);
	}

	[Theory]
	[InlineData(WindowType.fullScenary, 3, false, false)]
	[InlineData(WindowType.fullScenary, 4, true, false)]
	[InlineData(WindowType.fullScenary, 7, true, true)]
	[InlineData(WindowType.chocolate, 1, false, false)]
	[InlineData(WindowType.chocolate, 2, true, false)]
	[InlineData(WindowType.chocolate, 3, true, true)]
	[InlineData(WindowType.caramelo, 4, false, false)]
	[InlineData(WindowType.caramelo, 5, true, false)]
	[InlineData(WindowType.caramelo, 6, true, true)]
	[InlineData(WindowType.algodon, 8, true, false)]
	[InlineData(WindowType.algodon, 9, true, true)]
	public void Level_windows_lock_what_is_past_the_unlocked_level_and_show_best_scores(MenuWindowCntr.WindowType type, int unlocked, bool second, bool third) {
		// The world windows read the static unlockedLevelId, which matches the pref; the
		// fullScenary rows set it to 1 and still pass by the pref value alone.
		PlayerPrefs.SetInt("unlockedLevelId", unlocked);
		// Rows imply worlds starting at 1, 4 and 7: chocolate unlocks its second slot at 2,
		// caramelo at 5, algodon at 8.
		unlockedLevelId = type == WindowType.fullScenary ? 1 : unlocked;
		PlayerPrefs.SetInt("best-lvl-7time", 125);
		PlayerPrefs.SetInt("best-lvl-7jelly", 30);
		MenuWindowCntr window = Make<MenuWindowCntr>();
		window.windType = type;
		window.secondSpr = Make<UISprite>();
		window.thirdSpr = Make<UISprite>();
		window.secondSpr.gameObject.AddComponent<Collider>();
		window.thirdSpr.gameObject.AddComponent<Collider>();
		// A locked second slot keeps the "locked" sprite name; an unlocked one clears it to null.
		window.secondLockedName = window.thirdLockedName = "locked";
		window.time1 = Label();
		window.time2 = Label("--");
		window.scoreJelly1 = Label();
		window.scoreJelly2 = Label("--");
		Engine.Frame();
		Assert.Equal(unlocked, PlayerPrefs.GetInt("unlockedLevelId"));
		Assert.Equal(second, window.secondSpr.collider.enabled);
		Assert.Equal(second ? null : "locked", window.secondSpr.spriteName);
		Assert.Equal(third, window.thirdSpr.collider.enabled);
		if (type == WindowType.fullScenary) return;
		// An unlocked second slot replaces the "--" placeholder with "00:00".
		Assert.Equal(second, window.time2.text == "00:00");
		// The algodon window's first slot reads the level-7 keys: 125 seconds shows as "02:05"
		// beside 30 jelly.
		if (type == WindowType.algodon) Assert.Equal("02:05 30", window.time1.text + " " + window.scoreJelly1.text);
	}

	[Theory]
	[InlineData(LevelScenes.Primer_nivel_chocolate, chocolateSubmenu, 2)]
	[InlineData(LevelScenes.Tercer_nivel_chocolate, levelsMenu, 4)]
	[InlineData(LevelScenes.Primer_nivel_caramelo, carameloSubmenu, 5)]
	[InlineData(LevelScenes.Primer_nivel_algodon, algadonSubmenu, 8)]
	[InlineData(LevelScenes.Tercer_nivel_algodon, about, 10)]
	public void Next_unlocks_the_next_level_and_goes_to_its_world(LevelScenes level, string scene, int unlocked) {
		Launch();
		AdsPritaRen.deleteCanvas = true;
		// Next uses currentLevel to choose the next id and its world's scene; the last chocolate
		// level leads to levelsMenu with id 4, the last algodon to about with 10.
		currentLevel = level.ToString();
		MenuButton next = InPanel(ButtonType.next);
		Engine.Frame();
		next.SendMessage("OnClick");
		Engine.Frame();
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(unlocked, unlockedLevelId);
		Assert.Equal(1, AdmobShowBanner.SINGLETON.showAd);
	}

	[Fact]
	public void Pause_swaps_the_game_controls_for_the_pause_window_and_continue_swaps_back() {
		Launch();
		// Pause expects a HUD with a GameCntr child holding the pause button and a Pause child
		// whose Panel holds continue.
		Transform hud = new GameObject("HUD").transform;
		GameObject game = Child(hud, "GameCntr").gameObject;
		GameObject pause = Child(hud, "Pause").gameObject;
		MenuButton pauseBtn = Button(ButtonType.pause);
		pauseBtn.transform.parent = game.transform;
		MenuButton continueBtn = Button(ButtonType.continueLvl);
		continueBtn.transform.parent = Child(pause.transform, "Panel");
		pause.SetActive(false);
		Engine.Frame();
		pauseBtn.SendMessage("OnClick");
		Assert.True(pause.activeSelf);
		Assert.False(game.activeSelf);
		// Time is stopped by hand so continue is seen restoring the time scale to 1.
		Time.timeScale = 0;
		continueBtn.SendMessage("OnClick");
		Assert.False(pause.activeSelf);
		Assert.True(game.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void Share_saves_a_png_of_the_screen_and_sends_the_share_intent() {
		Launch();
		AdsPritaRen.deleteCanvas = true;
		// Not in the editor, so share takes the Android path and records intent calls.
		Application.isEditor = false;
		MenuButton share = Button(ButtonType.share);
		Engine.Frame();
		share.SendMessage("OnClick");
		Engine.Play(0.2f);
		// At 0.2 seconds no Android call has happened; by 0.3 the screenshot exists and the intent
		// has been sent.
		Assert.Empty(AndroidJavaObject.calls);
		Engine.Play(0.1f);
		string png = Directory.GetFiles(Application.persistentDataPath, "*.png").OrderBy(File.GetLastWriteTime).Last();
		// The newest png in persistentDataPath must start with the PNG file signature.
		Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(png).Take(4));
		Assert.Contains("currentActivity.startActivity", AndroidJavaObject.calls);
		File.Delete(png);
	}

	[Fact]
	public void Button_activate_sets_its_target_state_and_without_a_target_does_nothing() {
		UIButtonActivate button = Make<UIButtonActivate>();
		button.SendMessage("OnClick");
		// With no target a click logs no errors.
		Assert.Empty(errors.ToString());
		button.target = new GameObject("Target");
		button.state = false;
		button.SendMessage("OnClick");
		// Two clicks both leave the target inactive, so the button applies its state rather than
		// toggling.
		button.SendMessage("OnClick");
		Assert.False(button.target.activeSelf);
	}

	[Fact]
	public void The_store_gets_the_no_ads_lifetime_good_and_the_general_category() {
		Make<IAPHandler>();
		Engine.Frame();
		// The store registers "no_ads" as a lifetime good with product id "noads" at 0.99.
		LifetimeVG good = Assert.IsType<LifetimeVG>(SoomlaStore.goods["no_ads"]);
		Assert.Equal("noads", good.PurchaseType.ProductId);
		Assert.Equal(0.99, good.PurchaseType.Price);
		SoomlaAssets assets = new SoomlaAssets();
		// The asset set has one category named "General" and no currencies.
		Assert.Equal("General", assets.GetCategories().Single().Name);
		Assert.Empty(assets.GetCurrencies());
	}
}
