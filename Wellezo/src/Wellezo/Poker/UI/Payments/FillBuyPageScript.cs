/*
 * A Unity behaviour for a buy page's marketing area. It holds inspector-set references to the
 * banner anchor, a default label and banner texture, the BuyPagePopup, a PlayMaker FSM for an
 * animated banner, and the prefab name of a daily drip item. Its private state keeps the
 * PokerSaleItemsFeature, the daily drip item and whether it shows, plus one marketing image and
 * text each for chips and for gold, chosen through a private Chips and Gold enum.
 */
namespace Wellezo.Poker.UI.Payments
{
    using System;
    using Wellezo.Poker.Features.Payments;
    using Wellezo.Casino.FeatureFramework;
    using UnityEngine;
    using Wellezo.Casino.Unity;
    using Wellezo.Poker.UI.Popups;
    using Wellezo.Poker.Features;

    public class FillBuyPageScript : Behavior
    {
        public GameObject marketingBannerAnchor;
        public UILabel defaultMarketingLabel;
        public UITexture defaultMarketingBanner;
        public BuyPagePopup buyPagePopup;
        public PlayMakerFSM animatedMarketingBanner;
        [SerializeField]
        private string buyPageDailyDripItemPrefabName;
        private bool isDailyDripShowing;
        private PokerSaleItemsFeature saleItemsFeature;
        private GameObject buyPageDailyDripItem;
        /// <summary>
        /// Chip and gold marketing content are held apart, one texture and one text per product
        /// type.
        /// </summary>
        private Texture2D marketingChipsImage;
        private Texture2D marketingGoldImage;
        private string marketingChipsText;
        private string marketingGoldText;

        public FillBuyPageScript()
        {
        }

        private void Start()
        {
        }

        public void OnDestroy()
        {
        }

        private void OnGoldButtonClicked()
        {
        }

        private void OnChipsButtonClicked()
        {
        }

        private void OnRetrievedSaleItemsFeature(Feature feature, string name, bool successful)
        {
        }

        private void LoadDefaultMarketingBannerImages()
        {
        }

        private void LoadDailyDripPrefab()
        {
        }

        private void OnMarketingBannerChipsImageLoaded(string assetPath, UnityEngine.Object asset)
        {
        }

        private void OnMarketingBannerGoldImageLoaded(string assetPath, UnityEngine.Object asset)
        {
        }

        private void OnDailyDripPrefabLoaded(string name, UnityEngine.Object asset)
        {
        }

        private void DisableMarketingContent()
        {
        }

        private void SetMarketingBannerContent(ProductType type)
        {
        }

        private void SetSpecificMarketingBannerContent(Texture2D marketingBannerImage, string marketingLabelText)
        {
        }

        /// <summary>
        /// Private and separate from PurchaseableItem.ProductType, so it is only usable inside this
        /// class.
        /// </summary>
        private enum ProductType
        {
            Chips,
            Gold
        }
    }
}
