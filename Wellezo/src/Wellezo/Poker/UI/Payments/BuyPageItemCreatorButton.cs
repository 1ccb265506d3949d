/*
 * A buy button that reads its PurchaseableItem from a cell dictionary under an inspector-set key.
 * On release it calls a tracking hook, then starts an asynchronous purchase through
 * PurchaseManager.
 */
namespace Wellezo.Poker.UI.Payments
{
    using Wellezo.Casino.Payments;
    using Wellezo.Casino.Unity;
    using Wellezo.Casino.Utility;

    public class BuyPageItemCreatorButton : Behavior
    {
        /// <summary>
        /// Set to "ChipProductObject" to read the item that PurchaseItemsTableDataSource puts into
        /// each cell.
        /// </summary>
        public string dictionaryKey;
        protected PurchaseableItem purchaseableItem;

        public BuyPageItemCreatorButton()
        {
        }

        public virtual void UpdateFromDictionary(CheckableDictionary dictionary)
        {
            // An absent key leaves the item null, and then presses do nothing.
            this.purchaseableItem = dictionary.GetChecked<PurchaseableItem>(this.dictionaryKey, null);
        }

        public void OnPress(bool isDown)
        {
            // Acts on release only, and only once an item has been read.
            if (!isDown && this.purchaseableItem != null)
            {
                this.TrackItemSelection();
                PurchaseManager.Instance.PurchaseAsync(this.purchaseableItem);
            }
        }

        /// <summary>
        /// A hook for subclasses to record the choice before the purchase starts.
        /// </summary>
        protected virtual void TrackItemSelection()
        {
        }
    }
}
