/*
 * Supplies the Soomla store with its catalogue: version 1, no currencies, packs or categories, and
 * one virtual good for each SKU held by PELDERIXInAppPurchases.
 */
using UnityEngine;
using Soomla.Store;

public class EvnotorStore : MonoBehaviour, IStoreAssets {

	public VirtualGood[] VirtualGoodslist;

	public int GetVersion() {
		return 1;
	}

	public VirtualCurrency[] GetCurrencies() {
		return new VirtualCurrency[]{};
	}

	public VirtualGood[] GetGoods() {
		// The array is rebuilt on each call so its length matches the SKU list. For example, a
		// consumable SKU followed by a non-consumable one gives SingleUseVG "name0" and LifetimeVG
		// "name1", each using its SKU ID as both item ID and market product ID.
		VirtualGoodslist = new VirtualGood[PELDERIXInAppPurchases.instance.SKUS.Count];
		for (int i = 0; i < PELDERIXInAppPurchases.instance.SKUS.Count; ++i) {
			if(PELDERIXInAppPurchases.instance.SKUS[i].productType == SKU.ProductType.ConsumableProduct) {
				VirtualGoodslist[i] = new SingleUseVG(
					"name" + i,
					string.Empty,
					PELDERIXInAppPurchases.instance.SKUS[i].ID,
					new PurchaseWithMarket (PELDERIXInAppPurchases.instance.SKUS[i].ID, 1)
				);
			}
			else {
				VirtualGoodslist[i] = new LifetimeVG(
					"name" + i,
					string.Empty,
					PELDERIXInAppPurchases.instance.SKUS[i].ID,
					new PurchaseWithMarket (PELDERIXInAppPurchases.instance.SKUS[i].ID, 1)
				);
			}
		}


		return VirtualGoodslist;
	}

	public VirtualCurrencyPack[] GetCurrencyPacks() {
		return new VirtualCurrencyPack[]{};
	}

	public VirtualCategory[] GetCategories() {
		return new VirtualCategory[]{};
	}

}
