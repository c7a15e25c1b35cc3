// Small working replacement for the NGUI widgets the game uses (NGUI is not served by a registry).
// NGUI's input camera sends OnPress(bool) and OnClick to the touched object: a host does that with
// SendMessage.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class UISprite : MonoBehaviour {
	public string spriteName;
	public float fillAmount = 1f;
	public Color color = Color.white;
}

public class UIPopupList : MonoBehaviour {
	public static UIPopupList current;
	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	string selected;

	// Setting the value makes this list the current one and runs onChange.
	public string value {
		get { return selected; }
		set {
			selected = value;
			current = this;
			EventDelegate.Execute(onChange);
		}
	}
}

public class EventDelegate {
	public delegate void Callback();
	Callback callback;

	public static void Add(List<EventDelegate> list, Callback callback) {
		list.Add(new EventDelegate { callback = callback });
	}

	public static void Execute(List<EventDelegate> list) {
		foreach (EventDelegate d in list.ToArray()) d.callback();
	}
}

public static class NGUITools {
	public static void SetActive(GameObject go, bool state) {
		go.SetActive(state);
	}
}

public class Localization : MonoBehaviour {
	public static Localization instance;
	public TextAsset[] languages;
	public string currentLanguage;

	void Awake() {
		instance = this;
	}
}
