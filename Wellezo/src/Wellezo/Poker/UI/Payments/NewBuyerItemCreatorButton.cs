/*
 * A buy button for the new-buyer offer. It declares the "zTrackPhylum" dictionary key and a phylum
 * field for tracking, and overrides both the dictionary read and the selection tracking of
 * BuyPageItemCreatorButton.
 */
namespace Wellezo.Poker.UI.Payments
{
    using Wellezo.Casino.Payments;
    using Wellezo.Casino.Utility;

    public class NewBuyerItemCreatorButton : BuyPageItemCreatorButton
    {
        public const string phylumKey = "zTrackPhylum";
        private string phylum;

        public NewBuyerItemCreatorButton()
        {
        }

        public override void UpdateFromDictionary(CheckableDictionary dictionary)
        {
        }

        protected override void TrackItemSelection()
        {
        }
    }
}
