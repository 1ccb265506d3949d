/*
 * Connects the dealer to the table. It fills DealerSpeech's keys from the localized dealer tips,
 * shows a speech line when TableState reports a tip, and handles the Tip The Dealer button. The
 * button starts hidden. A listener for the first-time tips award is added only while the stored
 * shown flag is false.
 */
using Wellezo.Casino.Unity;
using Wellezo.Poker.Analytics;
using Wellezo.Poker.Player;
using UnityEngine;
using Wellezo.Casino.Analytics;
using Wellezo.Casino.Config;
using Localizer = Wellezo.Casino.Localization.LocalizationService;
using PokerGameManager = Wellezo.Poker.Table.PokerTableFeature;

namespace Wellezo.Poker.UI.Screens
{
    public partial class DealerScript : Behavior
    {
        private const int TipTheDealerDuration = 3000;

        public GameObject tipTheDealer;
        public DealerSpeech dealerSpeech;

        private bool shouldShowTipDealerButton = false;

        public void Awake()
        {
            dealerSpeech.dealerSpeechKeys = new string[Localizer.Instance.extraDataManager.DealerTips.Length];
            for (int i = 0; i < Localizer.Instance.extraDataManager.DealerTips.Length; i++)
            {
                // Each key is a tip name with the prefix Dealer Tips/, one key per DealerTips
                // entry.
                dealerSpeech.dealerSpeechKeys[i] = "Dealer Tips/" + Localizer.Instance.extraDataManager.DealerTips[i];
            }

            // Hide Tip The Dealer button until tip amount is known. Otherwise 
            // we risk showing the button before we know the amount.
            if (tipTheDealer != null)
            {
                tipTheDealer.SetActive(false);
            }
        }

        private void Start()
        {
            // DealerTipped is a static event, so OnDestroy removes the handler again.
            Wellezo.Poker.Table.State.TableState.DealerTipped += ShowDealerSpeech;
            if (LocalStorage.instance.GetBool(PlayerShownDealerButtonKey, false) == false)
            {
                Service.Get<EventDispatcher>().AddListener(EventId.FirstTimeDealerTipsAwardedEvent, OnTipTheDealerEnabled);
            }
        }

        private void OnDestroy()
        {
            Wellezo.Poker.Table.State.TableState.DealerTipped -= ShowDealerSpeech;
            // Removal runs even when the listener was never added because the flag was already
            // set.
            Service.Get<EventDispatcher>().RemoveListener(EventId.FirstTimeDealerTipsAwardedEvent, OnTipTheDealerEnabled);
        }

        /// <summary>
        /// Called when the "Tip The Dealer" button is pressed.
        /// </summary>
        public void OnTipTheDealer()
        {
            if (tipTheDealer != null)
            {
                tipTheDealer.SetActive(false);
            }
            Service.Get<ZTrackTracker>().TrackEvent(StaticEvents.Lobby.Counter.Flow, StaticEvents.TipTheDealer.Kingdom, StaticEvents.Lobby.Genus.Click);
            // Stores that the player has tipped before asking the table feature to send the tip.
            LocalStorage.instance.SetBool(PlayerTippedDealerKey, true);
            Service.Get<PokerGameManager>().TipTheDealer();
        }

        /// <summary>
        /// Determines who wins the hand and gets a reaction ("happy" or "sad").
        /// </summary>
        protected void ShowDealerSpeech(PlayerData player, long amount)
        {
            // Only forwards the player and amount to DealerSpeech, which builds the line.
            dealerSpeech.ShowDealerSpeech(player, amount);
        }
    }
}
