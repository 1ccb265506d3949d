using System.Collections.Generic;

namespace Wellezo.Casino.Payments
{
	/// <summary>
	/// Makes the store items the game offers outside the buy page.
	/// </summary>
	public static class PurchaseableFactory
	{
		/// <summary>
		/// The chip package of the sale catalog with that many chips, else a chip item of that quantity.
		/// </summary>
		public static PurchaseableItem createChipCatalogItem(long quantity)
		{
			SaleItemsFeature sale = CasinoApp.Instance.features.GetFeature<SaleItemsFeature>(SaleItemsFeature.Name);
			foreach (PurchaseableItem item in sale != null ? sale.saleItems : new List<PurchaseableItem>())
			{
				if (item.productType == PurchaseableItem.ProductType.Chips && item.quantity == quantity)
				{
					return item;
				}
			}
			return new PurchaseableItem(new Dictionary<string, object> { { "quantity", quantity } });
		}
	}
}
