/*
 * A purchase confirmation view as a Unity behaviour. It holds labels for the bonus, the chip
 * amount, the headline, the purchase, sweepstakes and twice-is-nice, and text keys for the normal
 * and twice-is-nice headlines, chips, gold and daily drip. A static
 * PurchaseConfirmationAcknowledged event, typed by the nested parameterless delegate, lets other
 * code hear when a confirmation is acknowledged.
 */
namespace Wellezo.Poker.UI.Payments
{
    using Wellezo.Casino.FeatureFramework;
    using Wellezo.Casino.Payments;
    using Wellezo.Casino.Unity;

    public class PurchaseConfirmation : Behavior
    {
        private const string DailyDripTextKey = "dailyDrip.XP.confirmation";
        private const string ChipsKey = "purchase.confirmation.chips";
        private const string GoldKey = "purchase.confirmation.gold";
        private const string NormalHeadLineTextKey = "message.purchaseSuccess.title";
        private const string TwiceIsNiceHeadLineTextKey = "twiceisnice.purchase.confirmation.title";
        private const string TwiceIsNiceLabelKey = "twiceisnice.purchase.confirmationlabel";
        public UILabel bonus;
        public UILabel chipAmount;
        public UILabel headline;
        public UILabel purchase;
        public UILabel sweepstakesLabel;
        public UILabel twiceIsNiceLabel;

        public PurchaseConfirmation()
        {
        }

        /// <summary>
        /// Static, so subscribers stay referenced until they remove themselves.
        /// </summary>
        public static event PurchaseConfirmationAcknowledgedHandler PurchaseConfirmationAcknowledged;

        public void Awake()
        {
        }

        /// <summary>
        /// Receives the same amount, quantity and product type that NewBuyerPopup's
        /// purchase-completed handler gets.
        /// </summary>
        public void PopulateConfirmationPopup(long amount, long quantity, PurchaseableItem.ProductType productType)
        {
        }

        private void OnDailyDripFeatureLoaded(Feature feature, string name, bool successful)
        {
        }

        private void SweepstakesLoaded(Feature feature, string name, bool successful)
        {
        }

        public void OnDestroy()
        {
        }

        public delegate void PurchaseConfirmationAcknowledgedHandler();
    }
}
