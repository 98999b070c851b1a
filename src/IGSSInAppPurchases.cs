/// <summary>
/// Handed in by the caller of GSSInAppPurchases.PurchaseItem to hear how the purchase ended.
/// </summary>
public interface IGSSInAppPurchases {
	void PurchaseSuccessful (string itemId);
	void PurchaseCanceled (string itemId);
}
