// Small working replacement for the Soomla store (not served by a registry). The billing behind it
// answers unpaid: a market purchase gives nothing and is reported cancelled, a restore finds
// nothing. Only code in tests/ may switch Billing.paid on.
using System;
using System.Collections.Generic;

namespace Soomla {
	public static class Billing {
		internal static bool paid;
	}
}

namespace Soomla.Store {

	public interface IStoreAssets {
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualGood[] GetGoods();
		VirtualCategory[] GetCategories();
	}

	public class VirtualCurrency {
	}

	public class VirtualCurrencyPack {
	}

	public class PurchaseWithMarket {
		public string ProductId;
		public double Price;

		public PurchaseWithMarket(string productId, double price) {
			ProductId = productId;
			Price = price;
		}
	}

	public abstract class VirtualGood {
		public string ItemId;
		public PurchaseWithMarket PurchaseType;

		protected VirtualGood(string name, string description, string itemId, PurchaseWithMarket purchaseType) {
			ItemId = itemId;
			PurchaseType = purchaseType;
		}
	}

	public class LifetimeVG : VirtualGood {
		public LifetimeVG(string name, string description, string itemId, PurchaseWithMarket purchaseType)
			: base(name, description, itemId, purchaseType) {
		}
	}

	public class VirtualCategory {
		public string Name;

		public VirtualCategory(string name, List<string> goodItemIds) {
			Name = name;
		}
	}

	public static class StoreEvents {
		public static Action<VirtualGood> OnItemPurchased = delegate {};
		public static Action<VirtualGood> OnMarketPurchaseCancelled = delegate {};
		public static Action<bool> OnRestoreTransactionsFinished = delegate {};
	}

	public static class SoomlaStore {
		internal static Dictionary<string, VirtualGood> goods = new Dictionary<string, VirtualGood>();
		internal static Dictionary<string, int> balances = new Dictionary<string, int>();

		public static void Initialize(IStoreAssets storeAssets) {
			goods.Clear();
			foreach (VirtualGood good in storeAssets.GetGoods()) goods[good.ItemId] = good;
		}

		// Restores the lifetime goods the account owns: none, unless billing is paid.
		public static void RestoreTransactions() {
			if (Billing.paid)
				foreach (VirtualGood good in goods.Values) if (good is LifetimeVG) balances[good.ItemId] = 1;
			StoreEvents.OnRestoreTransactionsFinished(true);
		}
	}

	public static class StoreInventory {
		public static int GetItemBalance(string itemId) {
			int balance;
			SoomlaStore.balances.TryGetValue(itemId, out balance);
			return balance;
		}

		public static void BuyItem(string itemId) {
			VirtualGood good = SoomlaStore.goods[itemId];
			if (!Billing.paid) {
				StoreEvents.OnMarketPurchaseCancelled(good);
				return;
			}
			SoomlaStore.balances[itemId] = 1;
			StoreEvents.OnItemPurchased(good);
		}
	}
}
