/*
 * Runs the hand strength meter at the table. Start reads the stored on/off choice and subscribes
 * to TableState's dealing events. The flop replaces the community cards, each later card adds one,
 * and a cleared hand empties them and resets the meter; each new card rerates the user's hand.
 * Most display changes go out as events or states to the PlayMaker FSM. The on/off choice is saved
 * in LocalStorage under HandStrengthMeterEnabled, the same key HandStrengthMeterTooltip reads.
 */
using Wellezo.Casino.Analytics;
using Wellezo.Core.Util;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Unity;
using Wellezo.Poker.Analytics;
using Wellezo.Poker.Unity.Table;
using System.Collections.Generic;
using Wellezo.Casino;
using Wellezo.Casino.Config;
using Wellezo.Poker.HandStrengthMeter;
using Wellezo.Poker.Player;
using Wellezo.Poker.Table;
using Wellezo.Poker.Table.State;

using UnityEngine;

namespace Wellezo.Poker.UI.Screens
{
    public class HandStrengthMeterScript : Behavior
    {
        /// <summary>
        /// Key of the stored on/off flag; it defaults to true when never set.
        /// </summary>
        public const string HandStrengthMeterEnabled = "HandStrengthMeterEnabled";

        /// <summary>
        /// FSM event names; they must match the events the FSM defines.
        /// </summary>
        public const string HideHSM = "StartHSMHidden";
        public const string StartHSMEnabled = "StartHSMEnabled";
        public const string StartHSMDisabled = "StartHSMDisabled";
        public const string UserIsInHand = "UserIsInHand";

        public PlayMakerFSM fsm;
        public GameObject HsmBar;
        public float FadeAmount = 0.8f;
        public UISlider hsmSlider;

        private const string LogChannel = "HandStrengthMeter";

        private bool isHsmEnabled;
        private readonly List<Card> communityCards = new List<Card>();

        /// <summary>
        /// The meter follows the hand: it rates the user's cards as each street is dealt and starts over with each hand.
        /// </summary>
        private void Start()
        {
            this.isHsmEnabled = LocalStorage.instance.GetBool(HandStrengthMeterEnabled, true);
            // The events are static, so OnDestroy removes each handler again.
            TableState.FlopDealt += this.OnFlop;
            TableState.StreetDealt += this.OnCardDealt;
            TableState.RiverDealt += this.OnCardDealt;
            TableState.HandCleared += this.OnHandCleared;
        }

        private void OnDestroy()
        {
            TableState.FlopDealt -= this.OnFlop;
            TableState.StreetDealt -= this.OnCardDealt;
            TableState.RiverDealt -= this.OnCardDealt;
            TableState.HandCleared -= this.OnHandCleared;
        }

        private void OnFlop(Card[] cards)
        {
            // Clearing first means a repeated flop event replaces the cards instead of adding to
            // them.
            this.communityCards.Clear();
            this.communityCards.AddRange(cards);
            // Each street rerates at once with the cards dealt so far.
            this.UpdateHandStrength();
        }

        private void OnCardDealt(Card card)
        {
            this.communityCards.Add(card);
            this.UpdateHandStrength();
        }

        private void OnHandCleared()
        {
            this.communityCards.Clear();
            this.ResetHandStrength();
        }

        private static PokerTableModel Table()
        {
            return PokerTableFeature.CurrentTable;
        }

        private static PlayerData User(PokerTableModel table)
        {
            // Null without a table; otherwise whatever GetPlayerAtSeat returns for the user's
            // seat.
            return table != null ? table.GetPlayerAtSeat(table.userSeat) : null;
        }

        public void DetermineHSMState()
        {
            if (fsm == null)
            {
                // Without the FSM nothing can be shown, so the error is logged and the call ends.
                Log.ChannelError(LogChannel, "Hand Strength Meter FSM is null! Please link the HSM FSM in the inspector.");
                return;
            }

            if (isHsmEnabled)
            {
                fsm.SendEvent(HandStrengthMeterScript.StartHSMEnabled);
            }
            else
            {
                fsm.SendEvent(HandStrengthMeterScript.StartHSMDisabled);
            }
        }

        public void OnClick()
        {
            // Opens the tooltip through the FSM's ShowTooltip event.
            fsm.SendEvent("ShowTooltip");
        }

        private void UpdateUI()
        {
            if (hsmSlider == null)
            {
                Log.ChannelError(LogChannel, "Hand Strength Meter resource slider is null! Please link the HSM resource slider to the script in the inspector.");
                return;
            }
            if (fsm == null)
            {
                Log.ChannelError(LogChannel, "Hand Strength Meter FSM is null! Please link the HSM FSM in the inspector.");
                return;
            }

            PokerTableModel table = Table();
            PlayerData player = User(table);

            // User returns null without a table, so that case hides the meter; Disable is reached
            // only with a table that has no config.
            if (player == null && fsm != null)
            {
                fsm.SetState("Hide");
            }
            else if ( table == null ||
                      table.config == null )
            {
                fsm.SetState("Disable");
            }
        }

        // Methods that send events to the FSM

        public void DisableHSM()
        {
            // Turn off Hand Strength Meter
            fsm.SendEvent("Disable");
            // Tracked under the bankroll hand strength class with the Off genus; EnableHSM mirrors
            // this with On.
            ExecuteHSMZTrack(StaticEvents.Lobby.ClassName.BankrollHandStrength, StaticEvents.Lobby.Genus.Off);
        }

        public void EnableHSM()
        {
            // Turn on Hand Strength Meter
            fsm.SendEvent("Enable");
            ExecuteHSMZTrack(StaticEvents.Lobby.ClassName.BankrollHandStrength, StaticEvents.Lobby.Genus.On);
        }

        public void OnDisableHSM()
        {
            // The field is set, stored, then applied, since DetermineHSMState reads isHsmEnabled.
            isHsmEnabled = false;

            // Save HSM state to user prefs
            LocalStorage.instance.SetBool(HandStrengthMeterEnabled, isHsmEnabled);
            DetermineHSMState();
        }

        public void OnEnableHSM()
        {
            isHsmEnabled = true;

            // Save HSM state to user prefs
            LocalStorage.instance.SetBool(HandStrengthMeterEnabled, isHsmEnabled);
            DetermineHSMState();
            // Turning the meter on also checks at once whether it should show for the current
            // hand.
            CheckUserInHand();
        }

        /// <summary>
        /// Rates the user's hole cards with the community cards dealt: the slider shows the strength, the cards of
        /// the best hand are marked, and the hand's name goes out as the probable hand.
        /// </summary>
        public void UpdateHandStrength()
        {
            PokerTableModel table = Table();
            PlayerData player = User(table);

            if (HsmBar == null || player == null)
            {
                return;
            }

            // Each light under HsmBar has its sprite colour set back before the hand is rated.
            for(int i = 0; i< HsmBar.transform.childCount;i++)
            {
                GameObject lightBarObj = HsmBar.transform.GetChild(i).gameObject;
                UISprite sprite = lightBarObj.GetComponent<UISprite>();
                sprite.color = new Color(255, 255, 255);
               
            }

            Card[] holeCards;
            // With no hole cards for the user's seat, nothing is rated.
            if (!table.holeCardsBySeat.TryGetValue(table.userSeat, out holeCards) || holeCards == null)
            {
                return;
            }
            // The rating uses the hole cards, the community cards dealt so far, the number of
            // seats dealt in and the number still in the hand.
            Hand hand = Hand.Create(new List<Card>(holeCards).ConvertAll(card => new HandStrengthMeterCard(card)),
                                    this.communityCards.ConvertAll(card => new HandStrengthMeterCard(card)),
                                    table.seatsDealtInThisHand.Count, table.seatsStillInHand.Count);
            this.UpdateRankSlider(hand.Strength);
            // The best hand's type goes out to listeners as a string.
            Service.Get<EventDispatcher>().DispatchEvent(EventId.HandStrengthHandValueReceived, hand.BestHandType.ToString());
        }

        private void UpdateRankSlider(float newValue)
        {
            if (null == hsmSlider || fsm == null)
            {
                return;
            }
            // Setting numberOfSteps makes the slider snap its value to that many evenly spaced
            // steps.
            hsmSlider.numberOfSteps = 105;
            hsmSlider.value = newValue;
        }

        /// <summary>
        /// Called from PlayMaker. 
        /// Resets all HSM lights and resource meter back to a known baseline 
        /// to perform another hand bankroll calculation
        /// </summary>
        public void ResetHandStrength()
        {
            // Send a notification to the CallOut popup to clear probable hand text
            Service.Get<EventDispatcher>().DispatchEvent(EventId.HandStrengthHandValueReceived, string.Empty);

            // Reset the resource slider and lights
            fsm.SendEvent("ResetHandStrength");
        }

        /// <summary>
        /// Static, so the tooltip can track with the same fields.
        /// </summary>
        public static void ExecuteHSMZTrack(string className, string genus)
        {
            Service.Get<ZTrackTracker>()
                   .TrackEvent(StaticEvents.Lobby.Counter.Flow,
                               StaticEvents.Lobby.Kingdom.Disclaimer,
                               string.Empty,
                               className,
                               string.Empty,
                               string.Empty,
                               genus);
        }

        public void CheckUserInHand()
        {
            PokerTableModel table = Table();

            if (table == null)
            {
                return;
            }

            PlayerData player = User(table);
            if (player != null)
            {
                // Before the flop, the meter shows only if the user is in the hand, has bet
                // nothing and has the meter switched on; after the flop, being in the hand is
                // enough. With no hand in progress nothing is sent.
                if (table.isHandInProgress && table.activeCommunityCardCount == 0)
                {
                    // E.g. before the flop with a bet of 20 chips, HideHSM is sent.
                    if( player.IsInHand &&
                        player.currentBet == 0 &&
                        isHsmEnabled)
                    {
                        fsm.SendEvent(HandStrengthMeterScript.UserIsInHand);
                    }
                    else
                    {
                        fsm.SendEvent(HandStrengthMeterScript.HideHSM);
                    }
                }
                else if (table.isHandInProgress)
                {
                    if (player.IsInHand)
                    {
                        fsm.SendEvent(HandStrengthMeterScript.UserIsInHand);
                    }
                    else
                    {
                        fsm.SendEvent(HandStrengthMeterScript.HideHSM);
                    }
                }
            }
        }
    }
}
