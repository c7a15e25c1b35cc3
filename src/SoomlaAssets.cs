/*
 * Supplies the store catalog: one lifetime good sold through the market for 0.99, no currencies or
 * currency packs, and one category whose item list is empty. Each getter builds a new array around
 * the same static objects.
 */
using UnityEngine;
using System.Collections.Generic;

using Soomla.Store;

public class SoomlaAssets : IStoreAssets {

	public const string NO_ADS_LIFETIME_PRODUCT_ID = "noads";
	/// <summary>
	/// The good's item id no_ads is separate from the market product id noads that the purchase
	/// uses.
	/// </summary>
	public static VirtualGood NO_ADS_LTVG = new LifetimeVG(
		"Remove Ads", 											// name
		"Clean up your screen from ads forever",				// description
		"no_ads",												// item id
		new PurchaseWithMarket(NO_ADS_LIFETIME_PRODUCT_ID, .99)	// the way this virtual good is purchased
		);
	public static VirtualCategory GENERAL_CATEGORY = new VirtualCategory(
		"General", new List<string>(
			new string[] {}
			)
		);
	#region IStoreAssets implementation

	public int GetVersion ()
	{
		return 0;
	}

	public VirtualCurrency[] GetCurrencies ()
	{
		return new VirtualCurrency[]{};
	}

	public VirtualCurrencyPack[] GetCurrencyPacks ()
	{
		return new VirtualCurrencyPack[]{};
	}

	public VirtualGood[] GetGoods ()
	{
		return new VirtualGood[]{NO_ADS_LTVG};
	}

	public VirtualCategory[] GetCategories ()
	{
		return new VirtualCategory[]{GENERAL_CATEGORY};
	}

	#endregion
}
