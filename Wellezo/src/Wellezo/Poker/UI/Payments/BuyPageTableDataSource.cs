/*
 * A buy-page table source that can list either chip or gold products. The constructor registers
 * components for the catalog's chip_products and gold_products lists, each with its atlas prefab
 * name. productType picks which component the table shows, and cells use the inspector-set prefab
 * name.
 */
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
            // The keys match the catalog lists that
            // PurchaseableProductComponent.SetupFromDictionary copies.
            this.purchaseableComponents[ChipProductsKey] = new PurchaseableProductComponent(ChipProductsKey, chipProductAtlasKey);
            this.purchaseableComponents[GoldProductsKey] = new PurchaseableProductComponent(GoldProductsKey, goldProductAtlasKey);
        }

        protected override void CompleteSetup()
        {
        }

        protected override PurchaseableProductComponent GetPurchaseableProductList()
        {
            // Any product type other than Gold shows the chip list.
            return this.purchaseableComponents[this.productType == PurchaseableItem.ProductType.Gold ? GoldProductsKey : ChipProductsKey];
        }

        public override string GetCellPrefabName()
        {
            return this.cellPrefabName;
        }
    }
}
