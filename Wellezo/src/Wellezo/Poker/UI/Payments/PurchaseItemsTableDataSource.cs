/*
 * The base for NGUI dynamic tables of purchasable products. On Awake it subscribes to
 * PurchaseManager and asks for the product catalog. When the catalog arrives, every component
 * copies its list from it, and RefreshProducts keeps only the items the app store's catalog
 * contains, marks the data ready, runs the subclass's CompleteSetup and tells the table to
 * refresh. Later app store catalog updates repeat the filtering once sale items exist. Subclasses
 * register components in their constructors and choose the displayed one in
 * GetPurchaseableProductList, and cells are built from it by index.
 */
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
        /// <summary>
        /// Catalog key to component, filled by subclass constructors before Awake runs.
        /// </summary>
        protected Dictionary<string, PurchaseableProductComponent> purchaseableComponents;
        public float cellBufferRatio;
        public UIScrollView scrollView;
        /// <summary>
        /// Gates the cell count. It is set after the first filtering.
        /// </summary>
        private bool isDataInitialized;
        /// <summary>
        /// Set when the product catalog arrives. Until then, app store updates are ignored.
        /// </summary>
        private bool isSaleItemsDataInitialized;
        /// <summary>
        /// An index into the filtered list. As an unset int it is 0, which highlights the first
        /// cell.
        /// </summary>
        public int itemIndexToHighlight;
        /// <summary>
        /// Only the name, price, product and highlight keys are written by GetTableCellDataAtIndex.
        /// </summary>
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
            this.purchaseableComponents = new Dictionary<string, PurchaseableProductComponent>();
        }

        public void Awake()
        {
            // Handlers are attached before the request, so an answer that comes straight away is
            // still heard.
            this.AddCallBackHandlers();
            PurchaseManager.Instance.GetProductsAsync();
        }

        public void OnDestroy()
        {
            // Detaches from the PurchaseManager instance, which outlives this component, so it
            // stops calling into a destroyed table.
            this.RemoveCallBackHandlers();
        }

        private void AddCallBackHandlers()
        {
            PurchaseManager.Instance.getProductsCompleted += this.GotSaleItems;
            PurchaseManager.Instance.appStoreCatalogUpdated += this.GotAppStoreCatalogUpdated;
        }

        private void RemoveCallBackHandlers()
        {
            PurchaseManager.Instance.getProductsCompleted -= this.GotSaleItems;
            PurchaseManager.Instance.appStoreCatalogUpdated -= this.GotAppStoreCatalogUpdated;
        }

        private void GotSaleItems(CheckableDictionary productCatalog)
        {
            // Every component is refilled, not only the one on display, so switching lists needs
            // no new request.
            foreach (PurchaseableProductComponent component in this.purchaseableComponents.Values)
            {
                component.SetupFromDictionary(productCatalog);
            }
            // The flag is set before refreshing, so catalog updates from now on also refresh.
            this.isSaleItemsDataInitialized = true;
            this.RefreshProducts();
        }

        private void GotAppStoreCatalogUpdated()
        {
            // An update that arrives before the product catalog does nothing, since there are no
            // sale items to filter yet.
            if (this.isSaleItemsDataInitialized)
            {
                this.RefreshProducts();
            }
        }

        private void FilterSaleItems(List<object> saleItems, List<object> products)
        {
            // Products are rebuilt from scratch, in sale-item order. For example, sale items A, B
            // and C with a store that knows A and C give [A, C].
            products.Clear();
            AppStore appStore = PurchaseManager.Instance.appStore;
            foreach (object saleItem in saleItems)
            {
                // Each sale item is cast to CheckableDictionary and wrapped as a PurchaseableItem.
                PurchaseableItem item = new PurchaseableItem((CheckableDictionary)saleItem);
                // With no app store, no item passes and every list is empty.
                if (appStore != null && appStore.IsProductInCatalog(item.id))
                {
                    products.Add(item);
                }
            }
        }

        private void RefreshProducts()
        {
            foreach (PurchaseableProductComponent component in this.purchaseableComponents.Values)
            {
                this.FilterSaleItems(component.saleItems, component.products);
            }
            this.isDataInitialized = true;
            // CompleteSetup runs after every list is filtered and before the table is told to
            // refresh.
            this.CompleteSetup();
            this.NotifyShouldRefresh();
        }

        public override CheckableDictionary GetTableCellDataAtIndex(int index)
        {
            // The index counts into the filtered list of the displayed component. An index outside
            // it makes the List indexer throw.
            PurchaseableItem item = (PurchaseableItem)this.GetPurchaseableProductList().products[index];
            CheckableDictionary cell = new CheckableDictionary();
            cell[ItemNameKey] = item.name;
            // The price comes as text in the store's locale, not from the catalog.
            cell[ItemPriceKey] = PurchaseManager.Instance.appStore.GetPriceInStoreLocale(item.id);
            cell[ChipProductKey] = item;
            // With itemIndexToHighlight 2, only the third cell gets true.
            cell[HighlightItemKey] = index == this.itemIndexToHighlight;
            return cell;
        }

        public override int GetCellCount()
        {
            PurchaseableProductComponent component = this.GetPurchaseableProductList();
            // Returns 0 before the first filtering, or when the subclass returns no component.
            return component != null && this.isDataInitialized ? component.products.Count : 0;
        }

        public override UIScrollView GetScrollView()
        {
            return this.scrollView;
        }

        public override float GetCellBufferRatio()
        {
            return this.cellBufferRatio;
        }

        public override float GetFirstCellPositionNudge()
        {
            return 0f;
        }

        public override bool IsInitialized()
        {
            return this.isDataInitialized;
        }

        /// <summary>
        /// A subclass step run after each filtering, just before the refresh notice.
        /// </summary>
        protected abstract void CompleteSetup();
        /// <summary>
        /// Chooses which registered component the table shows.
        /// </summary>
        protected abstract PurchaseableProductComponent GetPurchaseableProductList();
        /// <summary>
        /// Matches OnImageLoadedHandler. It refreshes only when asked to and after the product
        /// catalog has arrived.
        /// </summary>
        private void ImageLoaded(bool requestInitialization)
        {
            if (requestInitialization && this.isSaleItemsDataInitialized)
            {
                this.RefreshProducts();
            }
        }

        /// <summary>
        /// One product list. It holds the catalog key it reads, the atlas name, the raw sale items,
        /// the filtered products the table shows, and the loaded atlas.
        /// </summary>
        protected class PurchaseableProductComponent
        {
            public string productKey;
            public string imageAtlasName;
            public List<object> saleItems;
            public List<object> products;
            public UIAtlas imageAtlas;

            public PurchaseableProductComponent(string productKey, string imageAtlasName)
            {
                this.productKey = productKey;
                this.imageAtlasName = imageAtlasName;
                this.saleItems = new List<object>();
                this.products = new List<object>();
            }

            public event OnImageLoadedHandler imageLoadedHandler;

            /// <summary>
            /// Callers may leave out the argument and get All. None clears nothing.
            /// </summary>
            public void Clear([Optional, DefaultParameterValue(Component.All)] Component component)
            {
                if (component == Component.SaleItems || component == Component.All)
                {
                    this.saleItems.Clear();
                }
                if (component == Component.Products || component == Component.All)
                {
                    this.products.Clear();
                }
            }

            /// <summary>
            /// Both lists are emptied first, then the raw list is copied. A catalog without this
            /// component's key leaves it empty.
            /// </summary>
            public void SetupFromDictionary(CheckableDictionary productCatalog)
            {
                this.Clear(Component.All);
                CheckableList items = productCatalog.GetChecked<CheckableList>(this.productKey, null);
                for (int i = 0; items != null && i < items.Count; i++)
                {
                    this.saleItems.Add(items[i]);
                }
            }

            public void OnLoadedImageAtlas(GameObject prefab)
            {
                // A null prefab, or one without a UIAtlas, leaves imageAtlas null, and the handler
                // then receives false.
                this.imageAtlas = prefab != null ? prefab.GetComponent<UIAtlas>() : null;
                if (this.imageLoadedHandler != null)
                {
                    this.imageLoadedHandler(this.imageAtlas != null);
                }
            }

            public enum Component
            {
                None,
                SaleItems,
                Products,
                All
            }

            /// <summary>
            /// The bool says whether an atlas was found.
            /// </summary>
            public delegate void OnImageLoadedHandler(bool requestInitializtion);
        }
    }
}
