/*
 * Wraps Soomla store purchases behind a persistent singleton. Start subscribes to the market
 * events and initializes the store with ConsoliStore, which reads this instance's SKUS.
 * PurchaseItem stores its caller as the single callback target, and the event handlers forward
 * results to it, so a newer purchase replaces the earlier listener.
 */
using UnityEngine;
using Soomla.Store;
using System.Collections.Generic;

[System.Serializable]
public class SKU{
	public string ID;
	public ProductType productType;
}
public class GSSInAppPurchases : MonoBehaviour {
	
	public List<SKU> SKUS;
	public static GSSInAppPurchases instance;
	/// <summary>
	/// PurchaseItem sets this with an "as" cast, so it is null when the context does not implement
	/// IGSSInAppPurchases. The purchase still starts, but every result is then ignored.
	/// </summary>
	static IGSSInAppPurchases callbackObj;
	
	void Awake ()
	{
		if ( instance == null ) {
			
			instance = this;

		} else if ( instance != this ) {

			Destroy ( this.gameObject );
		}
		DontDestroyOnLoad( this.gameObject );
	}
	
	void Start () {		
			StoreEvents.OnMarketPurchase += PurchaseSuccessful;
			StoreEvents.OnMarketPurchaseCancelled += PurchaseCanceled;
			StoreEvents.OnMarketPurchaseDeferred += PurchaseDeffered;
			StoreEvents.OnRestoreTransactionsFinished += onRestoreTransactionsFinished;
			SoomlaStore.Initialize (new ConsoliStore ());
	}
	
	public static void PurchaseItem(string sku,MonoBehaviour context)
	{
		if (context != null) {
			callbackObj = context as IGSSInAppPurchases;
			SoomlaStore.BuyMarketItem(sku,"payload");
		}
	}
	
	public static void restorePurchases(){
		SoomlaStore.RestoreTransactions ();
	}
	
	
	private static void PurchaseSuccessful(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra)
	{
		if( callbackObj != null)
		{			
			// Removes one unit of the bought item from Soomla's inventory before notifying the
			// callback.
			StoreInventory.TakeItem(pvi.ItemId, 1);
			callbackObj.PurchaseSuccessful (pvi.ItemId);
			Debug.Log ("InAppPurchases::callbackObj.PurchaseSuccessful");
		}		
	}
	
	public void onRestoreTransactionsFinished(bool success){
		if( success && callbackObj != null)
		{
			// A restore reports the literal ID "restored" rather than any item ID.
			callbackObj.PurchaseSuccessful ("restored");
			Debug.Log ("InAppPurchases::callbackObj.PurchaseSuccessful");
		}		
	}
	
	public void PurchaseCanceled(PurchasableVirtualItem pvi)
	{
		if (callbackObj != null) {
			callbackObj.PurchaseCanceled (pvi.ItemId);
		}
	}
	
	public void PurchaseDeffered(PurchasableVirtualItem pvi, string payload)
	{
		if (callbackObj != null) {
			// A deferred purchase is reported to the callback as a cancellation.
			callbackObj.PurchaseCanceled (pvi.ItemId);
		}
	}
}
