using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Payments;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Utility;
using Wellezo.Poker.FeatureFramework;
using Wellezo.Dravalin.Service.Dlc;

namespace Wellezo.Poker.Features.Unity.TwiceIsNice
{
    /// <summary>
    /// The offer a purchase's verification makes shows as the Twice is Nice popup (found by its name), for the chip
    /// package of the quantity offered; once the sale catalog is loaded the popup fills in its text.
    /// </summary>
    [PokerFeature("TwiceIsNice")]
    public class PokerTwiceIsNiceFeature : TwiceIsNiceFeature
    {
        public override void OnServerResponse(CheckableDictionary response)
        {
            base.OnServerResponse(response);
            if (!this.isOffered)
            {
                return;
            }
            PopupFactory.Instance.CreatePopup(TwiceIsNicePopup.TwiceIsNicePopupName, delegate(GameObject instance)
            {
                TwiceIsNicePopup popup = instance.GetComponentInChildren<TwiceIsNicePopup>();
                popup.Initialize(PurchaseableFactory.createChipCatalogItem(this.quantity), this.amount, this.quantity, this.percentage);
                CasinoApp.Instance.features.Request(SaleItemsFeature.Name, delegate(Wellezo.Casino.FeatureFramework.Feature feature, string name, bool successful)
                {
                    if (successful && popup != null)
                    {
                        popup.SendMessage("OnGetSaleItems", ((SaleItemsFeature)feature).productCatalog);
                    }
                });
            });
        }
    }
}
