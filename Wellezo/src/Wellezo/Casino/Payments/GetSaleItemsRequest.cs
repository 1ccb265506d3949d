using Wellezo.Casino.Network;

namespace Wellezo.Casino.Payments
{
	/// <summary>
	/// Asks the back end for the packages on sale in the given product versions, and for the store's
	/// texts under the given keys.
	/// </summary>
	public class GetSaleItemsRequest : AjaxRequest
	{
		public const string Action = "getSaleItems";
		public const string ProductVersionsKey = "productVersions";
		public const string TextKeysKey = "textKeys";

		public const string CHIPS_330 = ChipProduct.CHIPS_330;
		public const string CHIPS_331 = ChipProduct.CHIPS_331;
		public const string CHIPS_340 = ChipProduct.CHIPS_340;
		public const string CHIPS_341 = ChipProduct.CHIPS_341;
		public const string GOLD_1500 = ChipProduct.GOLD_1500;
		public const string GOLD_11 = ChipProduct.GOLD_11;
		public const string GOLD_12 = ChipProduct.GOLD_12;
		public const string GOLD_13 = ChipProduct.GOLD_13;

		public const string LabelGoldLevel1 = "label_gold_level_1";
		public const string LabelGoldLevel2 = "label_gold_level_2";
		public const string LabelGoldLevel3 = "label_gold_level_3";
		public const string LabelGoldLevel4 = "label_gold_level_4";

		public GetSaleItemsRequest() : base(Action)
		{
		}

		protected void SetProductsAndTexts(string[] productVersionList, string[] purchaseTextKeys)
		{
			this.AddParameter(ProductVersionsKey, productVersionList);
			this.AddParameter(TextKeysKey, purchaseTextKeys);
		}
	}
}
