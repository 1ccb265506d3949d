namespace Wellezo.Poker.UI.Payments
{
    using Wellezo.Casino.Payments;
    using Wellezo.Casino.Unity;
    using Wellezo.Casino.Utility;

    public class BuyPageItemCreatorButton : Behavior
    {
        public string dictionaryKey;
        protected PurchaseableItem purchaseableItem;

        public BuyPageItemCreatorButton()
        {
        }

        public virtual void UpdateFromDictionary(CheckableDictionary dictionary)
        {
        }

        public void OnPress(bool isDown)
        {
        }

        protected virtual void TrackItemSelection()
        {
        }
    }
}
