/*
 * A popup for new-buyer pricing. It holds the ZTrack names of its flow counters: counter flow,
 * kingdom popup_dialog, class new_buyer_pricing, family more_chips, and the genera view, click and
 * close. It has handlers for the buy-page button, the cancel click and a completed purchase, which
 * receives the amount, quantity, product type, purchased item id and item.
 */
namespace Wellezo.Poker.UI.Payments
{
    using UnityEngine;
    using Wellezo.Poker.Features.Payments;
    using Wellezo.Casino.Payments;
    using Wellezo.Casino.Tracking;
    using Wellezo.Casino.Unity.UI;
    using Wellezo.Casino.Unity.UI.Popups;

    public class NewBuyerPopup : Popup
    {
        private const string ZTrackCounter = "flow";
        private const string ZTrackKingdom = "popup_dialog";
        private const string ZTrackClass = "new_buyer_pricing";
        private const string ZTrackFamilyMoreChips = "more_chips";
        private const string ZTrackGenusView = "view";
        private const string ZTrackGenusClick = "click";
        private const string ZTrackGenusClose = "close";

        public NewBuyerPopup()
        {
        }

        public void Awake()
        {
        }

        public override void OnDestroy()
        {
        }

        private void OnPurchaseCompleted(long amount, long quantity, PurchaseableItem.ProductType productType, string purchasedItemId, PurchaseableItem item)
        {
        }

        public void OnBuyPageButtonClick()
        {
        }

        public void OnCancelClick()
        {
        }

        /// <summary>
        /// The family is optional and defaults to null.
        /// </summary>
        private void Track(string genus, string family = null)
        {
        }
    }
}
