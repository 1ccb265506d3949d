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

        public FirstTimeBuyerDataSource()
        {
        }

        protected override void CompleteSetup()
        {
        }
    }
}
