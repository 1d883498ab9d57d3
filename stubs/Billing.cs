// Stand-in for the billing plug-in (PELDERIXInAppPurchases, SKU, IGSSInAppPurchases): there is no
// store here, so every purchase answers unpaid, through PurchaseCanceled. Nothing here reports a
// purchase as paid.
using System.Collections.Generic;
using UnityEngine;

public interface IGSSInAppPurchases
{
	void PurchaseSuccessful(string id);
	void PurchaseCanceled(string id);
}

public class SKU
{
	public enum ProductType { ConsumableProduct, NonConsumableProduct }

	public string ID;
	public ProductType productType;
}

public class PELDERIXInAppPurchases : MonoBehaviour
{
	/// <summary>Set when the object that holds it is put in a scene.</summary>
	public static PELDERIXInAppPurchases instance;

	public List<SKU> SKUS = new List<SKU>();

	void Awake()
	{
		instance = this;
	}

	public static void PurchaseItem(string id, IGSSInAppPurchases listener)
	{
		Debug.Log("Billing: " + id + " not paid");
		listener.PurchaseCanceled(id);
	}
}
