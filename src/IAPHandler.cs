using UnityEngine;
using Soomla.Store;

/// <summary>
/// Hands the goods to the store and saves the No Ads purchase; one instance survives scene loads
/// </summary>
public class IAPHandler : MonoBehaviour {

	/// <summary>
	/// The store's last word.
	/// </summary>
	public static string errorMsg = string.Empty;

	private static IAPHandler instance = null;

	void Awake () {
		if (instance != null && instance != this) {
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void Start () {
		StoreEvents.OnItemPurchased += OnItemPurchased;
		StoreEvents.OnMarketPurchaseCancelled += OnMarketPurchaseCancelled;
		StoreEvents.OnRestoreTransactionsFinished += OnRestoreTransactionsFinished;
		SoomlaStore.Initialize(new SoomlaAssets());
	}

	void OnItemPurchased (VirtualGood good) {
		if (good.ItemId == SoomlaAssets.NO_ADS_LTVG.ItemId) {
			// 1 means bought; MenuButton and SplashScreen read it.
			PlayerPrefs.SetInt("purchased", 1);
			errorMsg = "thank for your purchase!";
		}
	}

	void OnMarketPurchaseCancelled (VirtualGood good) {
		errorMsg = "purchase cancelled";
	}

	void OnRestoreTransactionsFinished (bool success) {
		if (StoreInventory.GetItemBalance(SoomlaAssets.NO_ADS_LTVG.ItemId) > 0) {
			PlayerPrefs.SetInt("purchased", 1);
			errorMsg = "purchase restored";
		} else {
			errorMsg = "nothing to restore";
		}
	}
}
