/*
 * Shows a splash for four seconds, then removes the grey overlay, hides the logo, starts menu
 * music and shows a banner unless the saved purchase flag is set; OnGUI then fades a full-screen
 * texture out over one second.
 */
using UnityEngine;

public class SplashScreen : MonoBehaviour {
	float StartTime;
	public GameObject logo;
	private bool fading;
	public Texture2D theTexture;
	private int itemBalance;
	GameObject grey;
	
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		grey = GameObject.Find ("grey_splash");
	}
	
	void Update () {
		itemBalance = PlayerPrefs.GetInt ("purchased", 0);
		if ((Time.time - StartTime) >= 4 && grey) {
			Destroy (grey);
			logo.SetActive (false);
			AudioController.Instance.PlayMenuAudio ();
			fading = true;
			if (itemBalance == 0) {
				AdmobShowBanner.SINGLETON.ShowBanner ();
			}
		}
		if (itemBalance == 1 && AdmobShowBanner.SINGLETON.showAd == 1) {
			AdmobShowBanner.SINGLETON.HideBanner ();
		}
	}
	
	public void OnGUI() {
		GUI.depth = 0;
		if (fading) {
			GUI.color = Color.white;
			// Lerp clamps its third argument to 0..1, so alpha is 0.5 at 4.5 s and stays 0 from 5
			// s on.
			GUI.color = new Vector4 (GUI.color.r, GUI.color.g, GUI.color.b, Mathf.Lerp(1f, 0f, Time.time - 4));
			GUI.DrawTexture (new Rect (0,0,Screen.width,Screen.height),theTexture);
		}
	}
}
