using System.Collections.Generic;

namespace Wellezo.Casino.Payments
{
	/// <summary>
	/// An item offered for purchase, as the back end's sale items describe it: its id (the store
	/// SKU), name, quantity, price in dollars and the price text shown, its images and extra
	/// properties.
	/// </summary>
	public class PurchaseableItem : IPurchaseable
	{
		public enum ProductType
		{
			Chips,
			Gold
		}

		public delegate void PurchasedHandler(long amount, long quantity, ProductType productType, string purchaseItemId, PurchaseableItem item);

		/// <summary>
		/// Raised when this item has been bought and granted.
		/// </summary>
		public event PurchasedHandler onPurchased;

		public string id { get; private set; }
		public string name { get; private set; }
		public int quantity { get; private set; }
		public double dollars { get; private set; }
		public string itemPriceText { get; set; }
		public ProductType productType { get; private set; }
		public Dictionary<string, object> properties { get; private set; }
		public Dictionary<string, object> imageUrls { get; private set; }

		public string getItemIdentifier
		{
			get { return this.id; }
		}

		public PurchaseableItem(Dictionary<string, object> data)
		{
			this.id = data.ContainsKey("id") ? data["id"].ToString() : null;
			this.name = data.ContainsKey("name") ? data["name"] as string : null;
			this.quantity = data.ContainsKey("quantity") ? System.Convert.ToInt32(data["quantity"]) : 0;
			this.dollars = data.ContainsKey("dollars") ? System.Convert.ToDouble(data["dollars"]) : 0;
			this.itemPriceText = data.ContainsKey("itemPriceText") ? data["itemPriceText"] as string : null;
			this.productType = data.ContainsKey("type") && "gold".Equals(data["type"]) ? ProductType.Gold : ProductType.Chips;
			this.properties = AsDictionary(data, "properties");
			this.imageUrls = AsDictionary(data, "imageUrls");
		}

		private static Dictionary<string, object> AsDictionary(Dictionary<string, object> data, string key)
		{
			object value;
			data.TryGetValue(key, out value);
			Wellezo.Casino.Utility.CheckableDictionary checkable = value as Wellezo.Casino.Utility.CheckableDictionary;
			return checkable != null ? (Dictionary<string, object>)checkable : (value as Dictionary<string, object> ?? new Dictionary<string, object>());
		}

		public void NotifyPurchased(long amount, long quantity)
		{
			if (this.onPurchased != null)
			{
				this.onPurchased(amount, quantity, this.productType, this.id, this);
			}
		}
	}

	/// <summary>
	/// What a store product is sold for.
	/// </summary>
	public interface IPurchaseable
	{
		string getItemIdentifier { get; }
	}
}
