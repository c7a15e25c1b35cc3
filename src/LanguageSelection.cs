using UnityEngine;

/// <summary>
/// Very simple script that automatically populates the popup list attached to the same object this script is attached to.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Language Selection")]
[RequireComponent(typeof(UIPopupList))]
public class LanguageSelection : MonoBehaviour
{
	UIPopupList mList;

	void Start ()
	{
		mList = GetComponent<UIPopupList>();

		if (Localization.instance != null &&
			Localization.instance.languages != null &&
			Localization.instance.languages.Length > 0)
		{
			// Replaces the items with one entry per non-null language asset, using each asset's
			// name.
			mList.items.Clear();
			
			for (int i = 0, imax = Localization.instance.languages.Length; i < imax; ++i)
			{
				TextAsset asset = Localization.instance.languages[i];
				if (asset != null) mList.items.Add(asset.name);
			}

			mList.value = Localization.instance.currentLanguage;
		}

		// Registered after the value is set, so the initial selection does not call OnChange.
		EventDelegate.Add(mList.onChange, OnChange);
	}

	void OnChange()
	{
		if (Localization.instance != null)
			Localization.instance.currentLanguage = UIPopupList.current.value;
	}
}
