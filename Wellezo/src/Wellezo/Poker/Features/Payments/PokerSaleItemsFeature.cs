/*
 * Loads the poker buy page. It sends PokerGetSaleItemsRequest and, from the reply, sets the
 * product catalog and an id list built from it. It also reads the headline and byline texts for
 * the chips, gold and out-of-chips pages, plus a BuyPageDetails. Each section missing from the
 * reply is replaced by an empty dictionary, so its values come out null instead of throwing.
 * Initialization succeeds only when at least one sale item was loaded.
 */
using Wellezo.Casino.Network;
using Wellezo.Casino.Payments;
using Wellezo.Casino.Utility;
using Wellezo.Poker.FeatureFramework;

namespace Wellezo.Poker.Features.Payments
{
	[PokerFeature("SaleItemsFeature", 0)]
	public class PokerSaleItemsFeature : SaleItemsFeature
	{
		private static readonly string[] ProductVersionList = { ChipProduct.CHIPS_340, ChipProduct.CHIPS_341 };

		private const string ChipProductsResponseKey = "ChipProductsResponse";
		private const string ProductsKey = "products";
		private const string PurchaseTextKey = "GetTextsResponse";

		private const string HeadlineTextChipsKey = "buy_page_title_chips";
		private const string BylineTextChipsKey = "buy_page_subtitle_chips";

		private const string HeadlineTextGoldKey = "buy_page_title_gold";
		private const string BylineTextGoldKey = "buy_page_subtitle_gold";

		private const string HeadlineTextOutOfChipsKey = "buy_page_title_out_of_chips";
		private const string BylineTextOutOfChipsKey = "buy_page_subtitle_out_of_chips";
		private const string HeadlineTextJumpBustOutKey = "buy_page_title_jump_poker_out_of_chips";

		private const string BuyPageDetailsKey = "buy_page_details";

		public string HeadlineTextChips
		{
			get; private set;
		}

		public string HeadlineTextGold
		{
			get; private set;
		}

		public string HeadlineTextOutOfChips { get; private set; }

		public string HeadlineTextJumpBustOut { get; private set; }

		public string BylineTextChips
		{
			get; private set;
		}

		public string BylineTextGold
		{
			get; private set;
		}

		public string BylineTextOutOfChips
		{
			get; private set;
		}

		public BuyPageDetails buyPageDetails
		{
			get; private set;
		}

		public string[] productIdentifierList { get; private set; }

		protected override AjaxRequest GetRequest()
		{
			return new PokerGetSaleItemsRequest();
		}

		protected override void HandleFailure(AjaxResponse response)
		{
			// A failed request leaves the texts, buyPageDetails and productIdentifierList unset.
			this.FinishInitialization(false);
		}

		protected override void HandleSuccess(AjaxResponse response)
		{
			// Products are handled first, because the success check below reads saleItems after
			// the catalog has been set.
			this.HandleProducts(response.responseData.GetChecked<CheckableDictionary>(ChipProductsResponseKey, new CheckableDictionary()));
			this.HandleText(response.responseData.GetChecked<CheckableDictionary>(PurchaseTextKey, new CheckableDictionary()));
			this.HandleBuyPageDetails(response.responseData.GetChecked<CheckableDictionary>(BuyPageDetailsKey, new CheckableDictionary()));
			// For example, a reply that has texts but an empty products section finishes
			// initialization with false.
			this.FinishInitialization(this.saleItems.Count > 0);
		}

		private void HandleProducts(CheckableDictionary data)
		{
			this.SetProductCatalog(data.GetChecked<CheckableDictionary>(ProductsKey, new CheckableDictionary()));
			// The ids follow the order of saleItems, and the array is rebuilt on every successful
			// reply.
			this.productIdentifierList = this.saleItems.ConvertAll<string>(delegate(PurchaseableItem item) { return item.id; }).ToArray();
		}

		private void HandleText(CheckableDictionary data)
		{
			this.HeadlineTextChips = data.GetChecked<string>(HeadlineTextChipsKey, null);
			this.BylineTextChips = data.GetChecked<string>(BylineTextChipsKey, null);
			this.HeadlineTextGold = data.GetChecked<string>(HeadlineTextGoldKey, null);
			this.BylineTextGold = data.GetChecked<string>(BylineTextGoldKey, null);
			// The out-of-chips page has both a headline and a byline, but the jump bust out case
			// has only a headline.
			this.HeadlineTextOutOfChips = data.GetChecked<string>(HeadlineTextOutOfChipsKey, null);
			this.BylineTextOutOfChips = data.GetChecked<string>(BylineTextOutOfChipsKey, null);
			this.HeadlineTextJumpBustOut = data.GetChecked<string>(HeadlineTextJumpBustOutKey, null);
		}

		private void HandleBuyPageDetails(CheckableDictionary data)
		{
			this.buyPageDetails = new BuyPageDetails(data);
		}
	}
}
