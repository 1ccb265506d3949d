using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.UI.Popups;

namespace Wellezo.Poker.Unity.UI
{
    /// <summary>
    /// The buy page popup's controller: it finds the page it sits on, and once loaded opens it on the purchase
    /// category asked for.
    /// </summary>
    public class BuyPageController : PopupControllerBase
    {
        public BuyPagePopup buyPage;

        public override void Init()
        {
            if (buyPage == null)
            {
                buyPage = GetComponent<BuyPagePopup>();
            }
        }

        public void ScreenLoaded()
        {
            if (buyPage != null)
            {
                buyPage.currentPurchaseCategory = BuyPagePopup.desiredPurchaseCategory;
            }
        }
    }
}
