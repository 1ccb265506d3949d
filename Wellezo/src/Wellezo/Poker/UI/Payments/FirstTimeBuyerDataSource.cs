/*
 * A table source for a first-time-buyer offer. It registers one component for the catalog's
 * ftb_rtl list with the chip atlas name and always returns that component for the table. Cells use
 * the prefab name set in the inspector, and originPopup can reference the popup the table sits in.
 */
namespace Wellezo.Poker.UI.Payments
{
    using Wellezo.Casino.Unity.UI.Popups;

    public class FirstTimeBuyerDataSource : PurchaseItemsTableDataSource
    {
        public Popup originPopup;
        public const string Channel = "FirstTimeBuyerDataSource";
        private const string ChipProductsKey = "ftb_rtl";
        private const string chipProductAtlasKey = "ChipImagesPrefab";
        public const string OldPriceKey = "OldPrice";
        public string cellPrefabName;

        public FirstTimeBuyerDataSource()
        {
            this.purchaseableComponents[ChipProductsKey] = new PurchaseableProductComponent(ChipProductsKey, chipProductAtlasKey);
        }

        protected override void CompleteSetup()
        {
        }

        protected override PurchaseableProductComponent GetPurchaseableProductList()
        {
            // There is only one list, so productType plays no part here, unlike in
            // BuyPageTableDataSource.
            return this.purchaseableComponents[ChipProductsKey];
        }

        public override string GetCellPrefabName()
        {
            return this.cellPrefabName;
        }
    }
}
