namespace Wellezo.Poker.UI.Payments
{
    using UnityEngine;
    using Wellezo.Casino.Payments;

    public class BuyPageTableDataSource : PurchaseItemsTableDataSource
    {
        public PurchaseableItem.ProductType productType;
        [SerializeField]
        private string cellPrefabName;
        public const string Channel = "BuyPageTableDataSource";
        private const string ChipProductsKey = "chip_products";
        private const string GoldProductsKey = "gold_products";
        private const string chipProductAtlasKey = "ChipImagesPrefab";
        private const string goldProductAtlasKey = "CoinImagesPrefab";

        public BuyPageTableDataSource()
        {
        }

        protected override void CompleteSetup()
        {
        }
    }
}
