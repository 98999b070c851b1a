/*
 * Supplies the Soomla store with its catalogue, built from the SKU list on the GSSInAppPurchases
 * singleton, so that instance must be set before GetGoods runs; currencies, currency packs and
 * categories are empty.
 */
using UnityEngine;


using Soomla.Store;

public class ConsoliStore : MonoBehaviour, IStoreAssets {

	public VirtualGood[] VirtualGoodslist;
	public int GetVersion() {
		return 1;
	}

	public VirtualCurrency[] GetCurrencies() {
		return new VirtualCurrency[] {};
	}

	public VirtualGood[] GetGoods() {
		// Each SKU becomes one good whose item ID and market product ID are both the SKU ID, with
		// price 1. Consumables become single-use goods and any other type becomes a lifetime good,
		// named "name" plus the index, e.g. name0.
		VirtualGoodslist = new VirtualGood[GSSInAppPurchases.instance.SKUS.Count];
		for (int i = 0; i < GSSInAppPurchases.instance.SKUS.Count; i++) {
			if (GSSInAppPurchases.instance.SKUS [i].productType == ProductType.Consumable) {
				VirtualGoodslist [i] = new SingleUseVG ("name"+i, string.Empty, GSSInAppPurchases.instance.SKUS [i].ID, 
					new PurchaseWithMarket (GSSInAppPurchases.instance.SKUS[i].ID, 1));
			}
			else 
			{
				VirtualGoodslist [i] = new LifetimeVG ("name"+i, string.Empty, GSSInAppPurchases.instance.SKUS [i].ID, 
					new PurchaseWithMarket (GSSInAppPurchases.instance.SKUS[i].ID, 1));
			}
		}
		return VirtualGoodslist;
	}

	public VirtualCurrencyPack[] GetCurrencyPacks() {
		return new VirtualCurrencyPack[] {};
	}

	public VirtualCategory[] GetCategories() {
		return new VirtualCategory[]{};
	}
}
