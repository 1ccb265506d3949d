/*
 * Shows the dealer's speech line: a winner's name and amount, or the no-winner text, set straight
 * into the label after any tween on it is stopped.
 */
using Wellezo.Casino.Unity;
using Wellezo.Poker.Player;
using UnityEngine;
using Localizer = Wellezo.Casino.Localization.LocalizationService;

namespace Wellezo.Poker.UI.Screens
{
    /// <summary>
    /// This is the pop balloon that dealers have on the poker screens
    /// </summary>
    public class DealerSpeech : Behavior
    {
        public UILabel label;

        public string[] dealerSpeechKeys;

        private int speechSelection;

        private void Awake()
        {
            // The int overload of Random.Range excludes its upper bound, so with 5 keys the pick
            // is 0 to 3.
            speechSelection = Random.Range(0, dealerSpeechKeys.Length - 1);
            label.text = "";
        }

        public void ShowDealerSpeech(PlayerData player, long amount)
        {
            if (player == null)
            {
                ShowDealerSpeech(Localizer.Instance.GetTextByKey("dealer.wins.nobody"));
            }
            else
            {
                ShowDealerSpeech(
                    Localizer.Instance.GetTextByKey("dealer.wins") + "\n" + player.name +
                    Localizer.Instance.GetTextByKey("dealer.wins.frets") + "\n" + Localizer.MakeLocalizedMoneyString(amount, true));
            }
        }

        protected void ShowDealerSpeech(string speech)
        {
            // Cancels every LeanTween tween on this object first, so none keeps running on the new
            // text.
            LeanTween.cancel(gameObject);
            label.text = speech;
        }
    }
}
