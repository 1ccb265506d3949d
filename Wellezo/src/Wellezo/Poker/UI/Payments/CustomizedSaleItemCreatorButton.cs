/*
 * A BuyPageItemCreatorButton whose TrackItemSelection override adds nothing, so a press only
 * starts the purchase.
 */
namespace Wellezo.Poker.UI.Payments
{
    public class CustomizedSaleItemCreatorButton : BuyPageItemCreatorButton
    {
        public CustomizedSaleItemCreatorButton()
        {
        }

        protected override void TrackItemSelection()
        {
        }
    }
}
