using UnityEngine;

/// <summary>
/// Plays the menu music and the button click; one instance survives scene loads
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class AudioController : MonoBehaviour {

	public AudioClip menuAudio;
	public AudioClip buttonAudio;

	private static AudioController instance = null;

	public static AudioController Instance {
		get {
			return instance;
		}
	}

	void Awake () {
		if (instance != null && instance != this) {
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void PlayMenuAudio () {
		if (MenuButton.soundIsOn) {
			audio.clip = menuAudio;
			audio.loop = true;
			audio.Play();
		}
	}

	void PlayButton () {
		if (MenuButton.soundIsOn) {
			audio.PlayOneShot(buttonAudio);
		}
	}
}
