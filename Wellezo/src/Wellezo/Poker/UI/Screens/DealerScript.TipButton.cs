using Wellezo.Casino.Config;
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.UI.Screens
{
    /// <summary>
    /// The Tip The Dealer button's half of the dealer: the player's device keeps whether the button was shown and
    /// whether the player tipped.
    /// </summary>
    public partial class DealerScript
    {
        private const string PlayerShownDealerButtonKey = "PlayerShownDealerButton";
        private const string PlayerTippedDealerKey = "PlayerTippedDealer";

        /// <summary>
        /// The first dealer tips are awarded (a tip at the table), so the tip's amount is known: the Tip The Dealer
        /// button shows, this first time only.
        /// </summary>
        private void OnTipTheDealerEnabled(object data)
        {
            Service.Get<EventDispatcher>().RemoveListener(EventId.FirstTimeDealerTipsAwardedEvent, OnTipTheDealerEnabled);
            shouldShowTipDealerButton = true;
            LocalStorage.instance.SetBool(PlayerShownDealerButtonKey, true);
            if (tipTheDealer != null)
            {
                tipTheDealer.SetActive(shouldShowTipDealerButton);
            }
        }
    }
}
