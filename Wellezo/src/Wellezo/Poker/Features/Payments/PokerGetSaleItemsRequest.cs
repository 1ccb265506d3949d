/*
 * A sale items request preloaded with poker's product version list and its four gold purchase
 * label keys. The second constructor lets a caller hand other lists to SetProductsAndTexts
 * instead.
 */
using Wellezo.Casino.Payments;

namespace Wellezo.Poker.Features.Payments
{
	public class PokerGetSaleItemsRequest : GetSaleItemsRequest
	{
		private const string ChipResolutionLeverKey = "feature.UnifiedClient.ChipResolution";
		private static readonly string[] ProductVersionList = { CHIPS_330, CHIPS_331, CHIPS_340, CHIPS_341, GOLD_1500, GOLD_11, GOLD_12, GOLD_13 };
		private static readonly string[] PurchaseTextKeys = { LabelGoldLevel1, LabelGoldLevel2, LabelGoldLevel3, LabelGoldLevel4 };

		public PokerGetSaleItemsRequest() : this(ProductVersionList, PurchaseTextKeys)
		{
		}

		public PokerGetSaleItemsRequest(string[] productVersionList, string[] purchaseTextKeys)
		{
			this.SetProductsAndTexts(productVersionList, purchaseTextKeys);
		}
	}
}
