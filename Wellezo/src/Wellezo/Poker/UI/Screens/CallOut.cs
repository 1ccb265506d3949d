/*
 * Holds the parts of the call-out banner: two labels, one for turn prompts and normal wins and one
 * for high-hand wins; the PlayMaker FSM that shows it; and the localization keys and FSM event
 * name it uses.
 */
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;
using Winner = Wellezo.Casino.Platform.SmartFox.Packets.Response.Winners.Winner;

namespace Wellezo.Poker.UI.Screens
{
    public class CallOut : Behavior
    {
        /// <summary>
        /// Keys of the three turn prompts: all in or fold, check or bet, and call or raise.
        /// </summary>
        private const string AllInOrFold = "blackbar.allinorfold";
        private const string CheckOrBet = "blackbar.checkorbet";
        private const string CallOrRaise = "blackbar.callorraise";
        /// <summary>
        /// Event name sent to the FSM; it must match the FSM's own event.
        /// </summary>
        private const string ManualCloseEvent = "manualClose";

        [Tooltip("Label for user's turn to act and normal wins")]
        public UILabel normalWinLabel;

        [Tooltip("Label for when a player wins with a high hand")]
        public UILabel highHandWinLabel;

        [SerializeField]
        private PlayMakerFSM fsm;

        private void Awake()
        {
        }

        private void Start()
        {
        }

        private void OnDestroy()
        {
        }

        private void OnTableMessagerFeatureInitialized(Feature feature, string name, bool successful)
        {
        }

        private void OnDisplayStateChanged(bool isDisplayed)
        {
        }

        public void UpdateActionBanner()
        {
        }

        private void OnGameEvent(string eventName, CheckableDictionary data)
        {
        }

        private void ProcessWinners(List<Winner> winners)
        {
        }

        private void SetCallOutText(string text)
        {
        }
    }
}
