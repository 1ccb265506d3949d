using System.Collections.Generic;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Network;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Payments
{
	/// <summary>
	/// The packages on sale, loaded in bulk from the back end: the product catalog (lists of items
	/// under product keys such as "chip_products") and the items it holds.
	/// </summary>
	public abstract class SaleItemsFeature : AjaxFeature
	{
		/// <summary>
		/// The feature name the game's sale items feature is registered under.
		/// </summary>
		public const string Name = "SaleItemsFeature";

		public CheckableDictionary productCatalog { get; private set; }

		public List<PurchaseableItem> saleItems { get; private set; }

		protected SaleItemsFeature()
		{
			this.productCatalog = new CheckableDictionary();
			this.saleItems = new List<PurchaseableItem>();
		}

		protected override bool ValidateResponse(AjaxResponse response)
		{
			return response.responseData != null;
		}

		/// <summary>
		/// Takes the catalog the back end sent and the items of each of its lists.
		/// </summary>
		protected void SetProductCatalog(CheckableDictionary catalog)
		{
			this.productCatalog = catalog ?? new CheckableDictionary();
			this.saleItems = new List<PurchaseableItem>();
			foreach (KeyValuePair<string, object> products in this.productCatalog)
			{
				CheckableList list = products.Value as CheckableList;
				for (int i = 0; list != null && i < list.Count; i++)
				{
					CheckableDictionary item = list[i] as CheckableDictionary;
					if (item != null)
					{
						this.saleItems.Add(new PurchaseableItem(item));
					}
				}
			}
		}
	}
}
