// Stand-in for the Soomla store plug-in, namespace Soomla.Store: the catalogue types that
// EvnotorStore builds, each keeping what its constructor gets. There is no store behind them.
namespace Soomla.Store
{
	public interface IStoreAssets
	{
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
	}

	public class PurchaseWithMarket
	{
		public readonly string productId;
		public readonly double price;

		public PurchaseWithMarket(string productId, double price)
		{
			this.productId = productId;
			this.price = price;
		}
	}

	public abstract class VirtualGood
	{
		public readonly string name, description, itemId;
		public readonly PurchaseWithMarket purchaseType;

		protected VirtualGood(string name, string description, string itemId, PurchaseWithMarket purchaseType)
		{
			this.name = name;
			this.description = description;
			this.itemId = itemId;
			this.purchaseType = purchaseType;
		}
	}

	/// <summary>A good that is used up, and may be bought again.</summary>
	public class SingleUseVG : VirtualGood
	{
		public SingleUseVG(string name, string description, string itemId, PurchaseWithMarket purchaseType)
			: base(name, description, itemId, purchaseType) { }
	}

	/// <summary>A good bought once and kept.</summary>
	public class LifetimeVG : VirtualGood
	{
		public LifetimeVG(string name, string description, string itemId, PurchaseWithMarket purchaseType)
			: base(name, description, itemId, purchaseType) { }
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
}
