namespace Wellezo.Poker.UI.Payments
{
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using UnityEngine;
    using Wellezo.Casino.Payments;
    using Wellezo.Casino.Unity.UI.DynamicTable;
    using Wellezo.Casino.Utility;
    using Wellezo.Poker.Features.Payments;

    public abstract class PurchaseItemsTableDataSource : DynamicTableDataSource
    {
        protected Dictionary<string, PurchaseableProductComponent> purchaseableComponents;
        public float cellBufferRatio;
        public UIScrollView scrollView;
        private bool isDataInitialized;
        private bool isSaleItemsDataInitialized;
        public int itemIndexToHighlight;
        public const string ItemNameKey = "ItemName";
        public const string GlowTextKey = "GlowText";
        public const string ItemImageKey = "ItemImage";
        public const string ItemPriceKey = "ItemPrice";
        public const string ChipProductKey = "ChipProductObject";
        public const string ItemBannerKey = "ItemBanner";
        public const string BannerLabelKey = "BannerLabel";
        public const string HighlightItemKey = "HighlightItem";
        public const string ItemImageAtlasKey = "ItemImageAtlas";
        public const string ItemImageSpriteNameKey = "ItemImageName";

        protected PurchaseItemsTableDataSource()
        {
        }

        public void Awake()
        {
        }

        public void OnDestroy()
        {
        }

        private void AddCallBackHandlers()
        {
        }

        private void RemoveCallBackHandlers()
        {
        }

        private void GotSaleItems(CheckableDictionary productCatalog)
        {
        }

        private void GotAppStoreCatalogUpdated()
        {
        }

        private void FilterSaleItems(List<object> saleItems, List<object> products)
        {
        }

        private void RefreshProducts()
        {
        }

        protected abstract void CompleteSetup();
        protected abstract PurchaseableProductComponent GetPurchaseableProductList();
        private void ImageLoaded(bool requestInitialization)
        {
        }

        protected class PurchaseableProductComponent
        {
            public string productKey;
            public string imageAtlasName;
            public List<object> saleItems;
            public List<object> products;
            public UIAtlas imageAtlas;

            public PurchaseableProductComponent(string productKey, string imageAtlasName)
            {
            }

            public event OnImageLoadedHandler imageLoadedHandler;

            public void Clear([Optional, DefaultParameterValue(Component.All)] Component component)
            {
            }

            public void SetupFromDictionary(CheckableDictionary productCatalog)
            {
            }

            public void OnLoadedImageAtlas(GameObject prefab)
            {
            }

            public enum Component
            {
                None,
                SaleItems,
                Products,
                All
            }

            public delegate void OnImageLoadedHandler(bool requestInitializtion);
        }
    }
}
