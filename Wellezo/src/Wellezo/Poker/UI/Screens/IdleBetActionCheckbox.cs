/*
 * A checkbox that preselects a bet action. Checking it logs a tracking event and raises toggledOn
 * with its action; every turn change unchecks it.
 */
using Wellezo.Core.Util;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Analytics;
using Wellezo.Poker;
using Wellezo.Poker.Analytics;
using Wellezo.Poker.Player;
using PokerGameManager = Wellezo.Poker.Table.PokerTableFeature;

namespace Wellezo.Poker.UI.Screens
{
    public partial class IdleBetActionCheckbox : Behavior
    {
        public BetAction betAction;
        public UIToggle checkBox;

        public delegate void ToggledOnHandler(BetAction.Action action);
        public event ToggledOnHandler toggledOn;

        public bool isSelected
        {
            set
            {
                SetToggle(value);
            }
        }

        public void Start()
        {
            SetToggle(false);
        }

        public void OnToggleChanged()
        {
            // Unchecking raises nothing, and with no toggledOn listener a check is neither logged
            // nor raised.
            if(checkBox != null && checkBox.value == true && toggledOn != null)
            {
                if (checkBox.value == true)
                {
                    LogToggle();
                }

                toggledOn(betAction.action);
            }
        }

        public void OnTurnChanged(PlayerData playerWithAction)
        {
            // Any turn change clears the choice, whoever now has the action.
            SetToggle(false);
        }

        private void LogToggle()
        {
            // The event carries the checkbox's object name, the table's big blind and its game
            // type as a SmartFox variable string.
            Service.Get<ZTrackTracker>().TrackEvent(
                    StaticEvents.Lobby.Counter.Flow,
                    StaticEvents.Lobby.Kingdom.ActionButtons,
                    checkBox.name,
                    StaticEvents.Holdem.ClassName.Table,
                    PokerGameManager.BigBlind.ToString(),
                    TrackingConstants.ModeAsSFSVariableString(PokerGameManager.GameType),
                    StaticEvents.Lobby.Genus.Click);
        }
    }
}
