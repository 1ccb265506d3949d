/*
 * An immutable set of buy page content for the chips and gold pages, copied once in the
 * constructor from a server dictionary. It holds the titles, the marketing titles, image names and
 * texts, and the trial pay banner flags and locations. A missing string key leaves null and a
 * missing flag leaves false, so a caller should treat null as not set.
 */
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Features.Payments
{
	public class BuyPageDetails
	{
		private const string ChipTitleKey = "chip_title";
		private const string GoldTitleKey = "gold_title";
		/// <summary>
		/// These server key names do not follow the property names: the marketing titles and images
		/// are read from "sandbox_" keys, while the marketing texts are read from "marketing_text_"
		/// keys.
		/// </summary>
		private const string MarketingChipsTitleKey = "sandbox_title_chips";
		private const string MarketingGoldTitleKey = "sandbox_title_gold";
		private const string MarketingChipsImageKey = "sandbox_image_chips";
		private const string MarketingGoldImageKey = "sandbox_image_gold";
		private const string MarketingChipsTextKey = "marketing_text_chips";
		private const string MarketingGoldTextKey = "marketing_text_gold";

		private const string ChipsTrialPayBannerIsSetKey = "chip_trial_pay_banner_set";
		private const string GoldTrialPayBannerIsSetKey = "gold_trial_pay_banner_set";
		private const string ChipsTrialPayBannerLocationKey = "chip_trial_pay_banner";
		/// <summary>
		/// This key is not parallel to the chips location key, and it must stay exactly as the
		/// server sends it.
		/// </summary>
		private const string GoldTrialPayBannerLocationKey = "gold_trial_pay";

		/// <summary>
		/// PokerSaleItemsFeature passes an empty dictionary when the buy page section is missing,
		/// which leaves every string null and both flags false.
		/// </summary>
		public BuyPageDetails(CheckableDictionary dictionary)
		{
			this.chipTitle = dictionary.GetChecked<string>(ChipTitleKey, null);
			this.goldTitle = dictionary.GetChecked<string>(GoldTitleKey, null);
			this.marketingChipsTitle = dictionary.GetChecked<string>(MarketingChipsTitleKey, null);
			this.marketingGoldTitle = dictionary.GetChecked<string>(MarketingGoldTitleKey, null);
			this.marketingChipsImageName = dictionary.GetChecked<string>(MarketingChipsImageKey, null);
			this.marketingGoldImageName = dictionary.GetChecked<string>(MarketingGoldImageKey, null);
			this.marketingChipsText = dictionary.GetChecked<string>(MarketingChipsTextKey, null);
			this.marketingGoldText = dictionary.GetChecked<string>(MarketingGoldTextKey, null);
			// Each banner flag defaults to false, so it becomes true only when the server sends
			// true.
			this.chipsTrialPayBannerIsSet = dictionary.GetChecked<bool>(ChipsTrialPayBannerIsSetKey, false);
			this.goldTrialPayBannerIsSet = dictionary.GetChecked<bool>(GoldTrialPayBannerIsSetKey, false);
			this.chipsTrialPayBannerLocation = dictionary.GetChecked<string>(ChipsTrialPayBannerLocationKey, null);
			this.goldTrialPayBannerLocation = dictionary.GetChecked<string>(GoldTrialPayBannerLocationKey, null);
		}

		/// <summary>
		/// Every property has a private setter, so its value is fixed once the constructor returns.
		/// </summary>
		public string chipTitle
		{
			get; private set;
		}

		public string goldTitle
		{
			get; private set;
		}

		public string marketingChipsImageName
		{
			get; private set;
		}

		public string marketingChipsTitle
		{
			get; private set;
		}

		public string marketingGoldImageName
		{
			get; private set;
		}

		public string marketingGoldTitle
		{
			get; private set;
		}

		public string marketingGoldText
		{
			get; private set;
		}

		public string marketingChipsText
		{
			get; private set;
		}

		public bool chipsTrialPayBannerIsSet
		{
			get; private set;
		}

		public bool goldTrialPayBannerIsSet
		{
			get; private set;
		}

		public string chipsTrialPayBannerLocation
		{
			get; private set;
		}

		public string goldTrialPayBannerLocation
		{
			get; private set;
		}
	}
}
