// Stand-in for the store and billing plug-in (Soomla.Store). Billing answers unpaid: a purchase
// is cancelled and a restore finds nothing, unless a test's own call has approved a purchase.
using System;
using System.Collections.Generic;

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		int GetVersion ();
		VirtualCurrency[] GetCurrencies ();
		VirtualGood[] GetGoods ();
		VirtualCurrencyPack[] GetCurrencyPacks ();
		VirtualCategory[] GetCategories ();
	}

	public class PurchaseWithMarket
	{
		public readonly string ProductId;

		public PurchaseWithMarket (string productId, double price)
		{
			ProductId = productId;
		}
	}

	public abstract class PurchasableVirtualItem
	{
		public readonly string ItemId;
		public readonly PurchaseWithMarket PurchaseType;

		protected PurchasableVirtualItem (string itemId, PurchaseWithMarket purchaseType)
		{
			ItemId = itemId;
			PurchaseType = purchaseType;
		}
	}

	public abstract class VirtualGood : PurchasableVirtualItem
	{
		protected VirtualGood (string itemId, PurchaseWithMarket purchaseType) : base (itemId, purchaseType)
		{
		}
	}

	public class SingleUseVG : VirtualGood
	{
		public SingleUseVG (string name, string description, string itemId, PurchaseWithMarket purchaseType) : base (itemId, purchaseType)
		{
		}
	}

	public class LifetimeVG : VirtualGood
	{
		public LifetimeVG (string name, string description, string itemId, PurchaseWithMarket purchaseType) : base (itemId, purchaseType)
		{
		}
	}

	public class VirtualCurrency
	{
	}

	public class VirtualCurrencyPack
	{
	}

	public class VirtualCategory
	{
	}

	public static class StoreEvents
	{
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
		public static Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;
		public static Action<PurchasableVirtualItem, string> OnMarketPurchaseDeferred;
		public static Action<bool> OnRestoreTransactionsFinished;
	}

	public enum MarketAnswer { Cancelled, Approved, Deferred }

	public static class SoomlaStore
	{
		static readonly Dictionary<string, VirtualGood> goods = new Dictionary<string, VirtualGood> ();
		static readonly HashSet<string> owned = new HashSet<string> ();
		static MarketAnswer next = MarketAnswer.Cancelled;

		public static void Initialize (IStoreAssets assets)
		{
			goods.Clear ();
			foreach (VirtualGood good in assets.GetGoods ())
				goods [good.PurchaseType.ProductId] = good;
		}

		/// <summary>The answer to the next purchase only; a test's own call, never the game's.</summary>
		public static void AnswerNextPurchase (MarketAnswer answer)
		{
			next = answer;
		}

		public static void BuyMarketItem (string productId, string payload)
		{
			VirtualGood good = goods [productId];
			MarketAnswer answer = next;
			next = MarketAnswer.Cancelled;
			if (answer == MarketAnswer.Approved) {
				StoreInventory.GiveItem (good.ItemId, 1);
				if (good is LifetimeVG)
					owned.Add (good.ItemId);
				if (StoreEvents.OnMarketPurchase != null)
					StoreEvents.OnMarketPurchase (good, payload, new Dictionary<string, string> ());
			} else if (answer == MarketAnswer.Deferred) {
				if (StoreEvents.OnMarketPurchaseDeferred != null)
					StoreEvents.OnMarketPurchaseDeferred (good, payload);
			} else if (StoreEvents.OnMarketPurchaseCancelled != null) {
				StoreEvents.OnMarketPurchaseCancelled (good);
			}
		}

		/// <summary>Succeeds only when a lifetime good was bought.</summary>
		public static void RestoreTransactions ()
		{
			if (StoreEvents.OnRestoreTransactionsFinished != null)
				StoreEvents.OnRestoreTransactionsFinished (owned.Count > 0);
		}
	}

	public static class StoreInventory
	{
		static readonly Dictionary<string, int> balances = new Dictionary<string, int> ();

		internal static void GiveItem (string itemId, int amount)
		{
			balances [itemId] = GetItemBalance (itemId) + amount;
		}

		public static void TakeItem (string itemId, int amount)
		{
			balances [itemId] = GetItemBalance (itemId) - amount;
		}

		public static int GetItemBalance (string itemId)
		{
			int balance;
			return balances.TryGetValue (itemId, out balance) ? balance : 0;
		}
	}
}
