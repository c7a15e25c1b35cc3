/*
 * Drives every menu and in-game button through one component. The ButtonType set on each instance
 * picks the action that OnClick runs on mouse-down. Most actions load a scene, either at once or
 * after showing the loading panel and invoking LoadLevel a second later, with the scene name held
 * in GameConfig.currentLevel. The static soundIsOn flag is shared by all instances, read by other
 * scripts and saved in PlayerPrefs under soundIsOn. Update polls the purchased pref every frame to
 * hide the no-ads button and banner, and two coroutines handle screenshot sharing and the no-ads
 * purchase.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using Soomla;
using Soomla.Store;

public class MenuButton : MonoBehaviour
{

	/// <summary>
	/// Set per button in the scene and switched on by OnClick; lvl1 to lvl9 map to three levels in
	/// each of the chocolate, caramelo and algodon worlds.
	/// </summary>
	public enum ButtonType{
     	//Game Window
     	restart, menu, showLevels, sound, rate, leaderboards, back,
		loadChocolate, loadCaramelo, loadAlgodon, lvl1, lvl2, lvl3,
		lvl4, lvl5, lvl6, lvl7, lvl8, lvl9, next, continueLvl, pause,
		langEn, langBra, langEsp, soundBtnLbl,
		loadOptions, loadAbout, loadHelp, noAdsBtn, share,
		restoreBtn
	}

    /// <summary>
    /// Text set by StoreOperation for the store outcome; it is static, so all buttons share one
    /// value.
    /// </summary>
    public static string errorMsg = string.Empty;
	/// <summary>
	/// Sound state for the whole game: true means AudioListener volume 1. It is restored from
	/// PlayerPrefs only in the Start of a sound-type button, and PlayerMovement checks it before
	/// playing each clip.
	/// </summary>
	public static bool soundIsOn = true;

    GameObject rateBtn;
    GameObject noadsBtn;
    GameObject admb;

    public ButtonType btnType;
    public GameObject settings;
    /// <summary>
    /// True while ShareScreenshot runs, so repeated share clicks do not start a second capture.
    /// </summary>
    private bool isProcessing;

    private string sprSoundOn = "sound_sprite_0";
    private string sprSoundOff = "nosound_0";
    /// <summary>
    /// Per instance and never cleared here, so each restore button starts at most one restore.
    /// </summary>
    private bool restoreButtonClicked = false;
    private int itemBalance = 0;
    /// <summary>
    /// Delay in seconds before the invoked LoadLevel runs.
    /// </summary>
    int loadAfterSec = 1;

	void OnMouseDown()
	{
		OnClick();
	}

	void Start()
	{
		// The sound icon shows the saved state; a missing key defaults to 1, so sound starts on.
		if (btnType == ButtonType.sound) {
            soundIsOn = PlayerPrefs.GetInt("soundIsOn", 1) == 1;
			GetComponent<UISprite>().spriteName = soundIsOn ? sprSoundOn : sprSoundOff;
		}
		if (btnType == ButtonType.soundBtnLbl) {
			// The label names the action a click would take, DEACTIVATE while sound is on,
			// lowercased to form the Texts.lang key.
			GetComponent<UILabel>().text = Texts.lang[  (soundIsOn ? "DEACTIVATE" : "ACTIVATE" ).ToLower()  ];
		}
        // Looked up once here and then used by Update every frame.
        admb = GameObject.FindGameObjectWithTag("AdMob");
        rateBtn = GameObject.Find("RateBtn");
        noadsBtn = GameObject.Find("NoAdsBtn");
	}

    void Update()
    {
        // Polled every frame so a purchase made elsewhere takes effect without reloading the
        // scene; 1 means the no-ads item is owned.
        itemBalance = PlayerPrefs.GetInt("purchased", 0);
        if (itemBalance == 1)
        {
            if (noadsBtn != null) noadsBtn.SetActive(false);
            admb.SendMessage("HideBanner");
        }
        else
        {
            // When nothing is purchased, the no-ads button, like the rate button below, is shown
            // only while AdsPritaRen.deleteCanvas is true.
            if (noadsBtn != null) noadsBtn.SetActive(AdsPritaRen.deleteCanvas);
        }
        if (rateBtn != null) rateBtn.SetActive(AdsPritaRen.deleteCanvas);
    }

    IEnumerator ShareScreenshot(float delay)
    {
        isProcessing = true;
        // Waits out the delay and then the end of the frame, because ReadPixels has to read a
        // fully rendered frame.
        yield return new WaitForSeconds(delay);
        yield return new WaitForEndOfFrame();

        // create the texture
        Texture2D screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
        // Reads the whole screen from the bottom-left corner into an RGB texture, encodes it as
        // PNG and frees the texture before the bytes are written.
        screenTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        screenTexture.Apply();
        
        byte[] dataToSave = screenTexture.EncodeToPNG();
        Destroy(screenTexture);
        // The file name carries a timestamp to the second, so earlier shots stay unless two
        // captures fall in the same second.
        string destination = Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
        File.WriteAllBytes(destination, dataToSave);

        // Outside the editor, builds an Android ACTION_SEND intent that points at the file and
        // carries the localized share message, then opens it through a chooser on Unity's current
        // activity.
        if (!Application.isEditor)
        {
            // block to open the file and share it ------------START
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

            AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
            AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);

            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), Texts.lang["share message"]);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "Jolly Sweets");
            intentObject.Call<AndroidJavaObject>("setType", "image/png");

            // get current Unity activity
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

            // image intent chooser
            AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share using");
            currentActivity.Call("startActivity", jChooser);
            // block to open the file and share it ------------END
        }
        // Cleared only after the intent is started, which lets the share button work again.
        isProcessing = false;
    }

    /// <summary>
    /// Buys the no-ads item after a short delay. On Android or iPhone it buys the Soomla NO_ADS
    /// item only when the balance is below 1. On other platforms it only sets a message and buys
    /// nothing.
    /// </summary>
    IEnumerator StoreOperation(float delay)
    {
        yield return new WaitForSeconds(delay);
        IAPHandler.errorMsg = "waiting...connecting to store";
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (StoreInventory.GetItemBalance(SoomlaAssets.NO_ADS_LTVG.ItemId) < 1)
            {
                StoreInventory.BuyItem(SoomlaAssets.NO_ADS_LTVG.ItemId);
            }
            else
            {
                errorMsg = "you have already \n bought that item"; 
            }
        }
        else
        {
            errorMsg = "thank for your purchase!"; 
        }
    }

    /// <summary>
    /// Called by name through Invoke. It reads GameConfig.currentLevel when it runs, so callers
    /// must set that value before invoking.
    /// </summary>
    private void LoadLevel()
    {
        Application.LoadLevel(GameConfig.currentLevel);
    }

    private void OnClick()
	{
        // Resets the time scale first, because Invoke delays run on scaled time and a scale of 0
        // would stall the invoked LoadLevel.
        Time.timeScale = 1f;

        GameObject.FindGameObjectWithTag("Audio").SendMessage("PlayButton");

        // The button acts only while AdsPritaRen.deleteCanvas is true or AdsPritaRen.hasConnection
        // is false; otherwise only the click sound plays.
        if (AdsPritaRen.deleteCanvas || !AdsPritaRen.hasConnection)
        {
            switch(btnType)
		    {
                case ButtonType.menu:
				    GameObject.FindGameObjectWithTag("AdMob").SendMessage("ShowBanner");
				    Application.LoadLevel(GameConfig.startMenu);
				    break;
                // Shows an interstitial and the Loading panel, hides this button's panel, then
                // reloads GameConfig.currentLevel after loadAfterSec. Here Loading is found three
                // parents up; the level buttons look two parents up.
                case ButtonType.restart:
                    GameObject.FindGameObjectWithTag("AdMob").SendMessage("ShowInterstitial");
                    transform.parent.parent.parent.FindChild("Loading").gameObject.SetActive(true);
					transform.parent.gameObject.SetActive(false);
					Invoke("LoadLevel", loadAfterSec);
				    break;
				case ButtonType.showLevels:
					Application.LoadLevel(GameConfig.levelsMenu);
				    break;
				// Toggles the shared flag, mutes through AudioListener.volume, restarts menu music
				// only when turning sound on, and saves 1 or 0 so that Start restores it next
				// time.
				case ButtonType.sound:
				    soundIsOn = !soundIsOn;
					AudioListener.volume = soundIsOn ? 1 : 0;
					if (soundIsOn) {
						GameObject.FindGameObjectWithTag("Audio").SendMessage("PlayMenuAudio");
					}
					Debug.Log("audio volume: " + AudioListener.volume);
					Debug.Log("audio is on: " + soundIsOn );
					GetComponent<UISprite>().spriteName = soundIsOn ? sprSoundOn : sprSoundOff;
					PlayerPrefs.SetInt("soundIsOn", soundIsOn ? 1 : 0);
				    break;
				// The same toggle as sound, but it updates the text label instead of the sprite.
				case ButtonType.soundBtnLbl:
				    soundIsOn = !soundIsOn;
					AudioListener.volume = soundIsOn ? 1 : 0;
					if (soundIsOn) {
						GameObject.FindGameObjectWithTag("Audio").SendMessage("PlayMenuAudio");
					}
					GetComponent<UILabel>().text = Texts.lang[  (soundIsOn ? "DEACTIVATE" : "ACTIVATE" ).ToLower() ];				
					PlayerPrefs.SetInt("soundIsOn", soundIsOn ? 1 : 0);				
				    break;
				case ButtonType.rate:
					Application.OpenURL(GameConfig.rateAndroidLink);
				    break;
				case ButtonType.leaderboards:
                    Social.ShowLeaderboardUI();
				    break;
				case ButtonType.back:
					Application.LoadLevel(GameConfig.startMenu);
					break;
				case ButtonType.loadChocolate:
					Application.LoadLevel(GameConfig.chocolateSubmenu);
					break;
				case ButtonType.loadCaramelo:
					Application.LoadLevel(GameConfig.carameloSubmenu);
					break;
				case ButtonType.loadAlgodon:
					Application.LoadLevel(GameConfig.algadonSubmenu);
					break;
				// Each level button sets GameConfig.currentLevel to its LevelScenes name before
				// the delayed LoadLevel reads it.
				case ButtonType.lvl1:
                    GameObject.FindGameObjectWithTag("AdMob").SendMessage("ShowInterstitial");
                    transform.parent.parent.FindChild("Loading").gameObject.SetActive(true);
					transform.parent.gameObject.SetActive(false);
					GameConfig.currentLevel = GameConfig.LevelScenes.Primer_nivel_chocolate.ToString();
					Invoke("LoadLevel", loadAfterSec);
					break;
				case ButtonType.lvl2:
					GameObject.FindGameObjectWithTag("AdMob").SendMessage("ShowInterstitial");
					transform.parent.parent.FindChild("Loading").gameObject.SetActive(true);
					transform.parent.gameObject.SetActive(false);
					GameConfig.currentLevel = GameConfig.LevelScenes.Segundo_nivel_chocolate.ToString();
					Invoke("LoadLevel", loadAfterSec);
					break;
				case ButtonType.lvl3:
					GameObject.FindGameObjectWithTag("AdMob").SendMessage("ShowInterstitial");
					transform.parent.parent.FindChild("Loading").gameObject.SetActive(true);
					transform.parent.gameObject.SetActive(false);
					GameConfig.currentLevel = GameConfig.LevelScenes.Tercer_nivel_chocolate.ToString();
					Invoke("LoadLevel", loadAfterSec);
					break;
				case ButtonType.lvl4:
					GameObject.FindGameObjectWithTag("AdMob").SendMessage("ShowInterstitial");
					transform.parent.parent.FindChild("Loading").gameObject.SetActive(true);
					transform.parent.gameObject.SetActive(false);
					GameConfig.currentLevel = GameConfig.LevelScenes.Primer_nivel_caramelo.ToString();
					Invoke("LoadLevel", loadAfterSec);
					break;
				case ButtonType.lvl5:
					GameObject.FindGameObjectWithTag("AdMob").SendMessage("ShowInterstitial");
					transform.parent.parent.FindChild("Loading").gameObject.SetActive(true);
					transform.parent.gameObject.SetActive(false);
					GameConfig.currentLevel = GameConfig.LevelScenes.segundo_nivel_caramelo.ToString();
					Invoke("LoadLevel", loadAfterSec);
					break;
				case ButtonType.lvl6:
					GameObject.FindGameObjectWithTag("AdMob").SendMessage("ShowInterstitial");
					transform.parent.parent.FindChild("Loading").gameObject.SetActive(true);
					transform.parent.gameObject.SetActive(false);
					GameConfig.currentLevel = GameConfig.LevelScenes.Tercer_nivel_caramelo.ToString();
					Invoke("LoadLevel", loadAfterSec);
					break;
				case ButtonType.lvl7:
					GameObject.FindGameObjectWithTag("AdMob").SendMessage("ShowInterstitial");
					transform.parent.parent.FindChild("Loading").gameObject.SetActive(true);
					transform.parent.gameObject.SetActive(false);
					GameConfig.currentLevel = GameConfig.LevelScenes.Primer_nivel_algodon.ToString();
					Invoke("LoadLevel", loadAfterSec);
					break;
				case ButtonType.lvl8:
					GameObject.FindGameObjectWithTag("AdMob").SendMessage("ShowInterstitial");
					transform.parent.parent.FindChild("Loading").gameObject.SetActive(true);
					transform.parent.gameObject.SetActive(false);
					GameConfig.currentLevel = GameConfig.LevelScenes.Segundo_nivel_algodon.ToString();
					Invoke("LoadLevel", loadAfterSec);
					break;
				case ButtonType.lvl9:
					GameObject.FindGameObjectWithTag("AdMob").SendMessage("ShowInterstitial");
					transform.parent.parent.FindChild("Loading").gameObject.SetActive(true);
					transform.parent.gameObject.SetActive(false);
					GameConfig.currentLevel = GameConfig.LevelScenes.Tercer_nivel_algodon.ToString();
					Invoke("LoadLevel", loadAfterSec);
					break;
				// nextLvlId ends two above the current level's enum value and currentLevel one
				// above it. For example, enum value 2 gives nextLvlId 4, currentLevel becomes
				// value 3, unlockedLevelId rises to 4 if it was lower, and the levels menu loads.
				case ButtonType.next:
                    GameObject.FindGameObjectWithTag("AdMob").SendMessage("ShowBanner");
                    transform.parent.parent.FindChild("Loading").gameObject.SetActive(true);
					transform.parent.gameObject.SetActive(false);
					GameConfig.LevelScenes currentLvl = (GameConfig.LevelScenes) System.Enum.Parse(typeof(GameConfig.LevelScenes), GameConfig.currentLevel);
					int nextLvlId = (int) currentLvl + 1;
					nextLvlId++;
					if (nextLvlId > GameConfig.unlockedLevelId) {
						GameConfig.unlockedLevelId = nextLvlId;
					}
					GameConfig.currentLevel = ( (GameConfig.LevelScenes) (nextLvlId - 1)).ToString();
					// 4 and 7 go to the levels menu, 1 to 3 and 5 to 6 and 8 to 9 go to their
					// world's submenu, and anything above 9 goes to the about scene.
					if ((nextLvlId == 4) || (nextLvlId == 7)) {
						Application.LoadLevel(GameConfig.levelsMenu);
					} else if (nextLvlId <= 3) {
						Application.LoadLevel(GameConfig.chocolateSubmenu);
					} else if (nextLvlId <= 6) {
						Application.LoadLevel(GameConfig.carameloSubmenu);
					} else if (nextLvlId <= 9) {
						Application.LoadLevel(GameConfig.algadonSubmenu);
					} else {
						Application.LoadLevel(GameConfig.about);
					}
                    break;
				case ButtonType.continueLvl:
					Time.timeScale = 1;
					// Hides the grandparent panel and shows GameCntr, a sibling of that panel.
					transform.parent.parent.gameObject.SetActive(false);
					transform.parent.parent.parent.FindChild("GameCntr").gameObject.SetActive(true);
					break;
				case ButtonType.pause:
					transform.parent.parent.FindChild("Pause").gameObject.SetActive(true);
					transform.parent.parent.FindChild("GameCntr").gameObject.SetActive(false);				
					break;
                case ButtonType.langEn:
					// Switches the text table and reloads the current scene, so components such as
					// soundBtnLbl read the new language in their Start.
					Texts.SetEN();
					Application.LoadLevel(Application.loadedLevelName);
                    break;
                case ButtonType.langEsp:
					Texts.SetES();
					Application.LoadLevel(Application.loadedLevelName);
                    break;
                case ButtonType.langBra:
					Texts.SetPT();
					Application.LoadLevel(Application.loadedLevelName);
                break;
				case ButtonType.loadAbout:
					Application.LoadLevel(GameConfig.about);
					break;
				case ButtonType.loadHelp:
					Application.LoadLevel(GameConfig.help);
					break;
				case ButtonType.loadOptions:
					Application.LoadLevel(GameConfig.options);
					break;
                case ButtonType.share:
                    if (isProcessing == false)
                    {
                        StartCoroutine(ShareScreenshot(0.25f));
                    }
                    break;
                case ButtonType.noAdsBtn:
                    // The purchase runs as a coroutine after 0.25 seconds.
                    StartCoroutine(StoreOperation(0.25f));
                    break;
                case ButtonType.restoreBtn:
                    if (restoreButtonClicked == false)
                    {
                        restoreButtonClicked = true;
                        SoomlaStore.RestoreTransactions();
                    }
                    break;
				}
        }
	}
}
