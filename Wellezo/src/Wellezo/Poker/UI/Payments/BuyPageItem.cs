/*
 * One cell of a buy page as a Unity behaviour. It holds NGUI labels for the item's name and price,
 * a banner object and a glow object with a label each, a UITexture for the icon, and the
 * PurchaseableItem the cell stands for, kept protected so subclasses can read it.
 */
namespace Wellezo.Poker.UI.Payments
{
    using System;
    using UnityEngine;
    using Wellezo.Casino.Payments;
    using Wellezo.Casino.Unity;

    public class BuyPageItem : Behavior
    {
        public UILabel itemNameLabel;
        public UILabel itemPriceLabel;
        public GameObject itemBannerObject;
        public UILabel itemBannerLabel;
        public GameObject itemGlowObject;
        public UILabel itemGlowLabel;
        public UITexture icon;
        protected PurchaseableItem purchaseableItem;

        public BuyPageItem()
        {
        }

        public void OnDestroy()
        {
        }

        public void SetChipProduct(PurchaseableItem inChipProduct)
        {
        }

        private void OnIconImageLoaded(string assetPath, UnityEngine.Object asset)
        {
        }

        private void ResetBuyPageItem()
        {
        }

        public virtual void OnPlayPressed()
        {
        }
    }
}
