/*
 * The hand strength meter's tooltip popup. Viewing it is tracked. Closing by click reapplies the
 * stored on/off choice through the meter script. Closing by the stand button tracks a click,
 * stores the meter as on, shows a SmartHammer popup and a message over the user's seat, then
 * dismisses.
 */
using Wellezo.Casino.Analytics;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.SmartHammer;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Analytics;
using Wellezo.Poker.UI.Popups;
using Wellezo.Poker.UI.Screens;
using UnityEngine;
using Wellezo.Core.Util;
using Localizer = Wellezo.Casino.Localization.LocalizationService;
using Wellezo.Casino.Config;
using static Wellezo.Poker.UI.Screens.HandStrengthMeterScript;
using PokerGameManager = Wellezo.Poker.Table.PokerTableFeature;
using PokerPlayer = Wellezo.Poker.Player.PlayerData;

namespace Wellezo.Poker.UI.Screens
{
    public class HandStrengthMeterTooltip : Popup
    {
        /// <summary>
        /// Same key as HandStrengthMeterScript's, so both read and write one stored flag.
        /// </summary>
        public const string HandStrengthMeterEnabled = "HandStrengthMeterEnabled";

        public void OnTooltipView()
        {
            // ExecuteHSMZTrack is the meter script's static method, reached through using static.
            ExecuteHSMZTrack(StaticEvents.Lobby.ClassName.BankrollHandStrength, StaticEvents.Lobby.Genus.View);
        }

        public void OnCloseByClick()
        {
            HandStrengthMeterScript hsmScript = FindObjectOfType<HandStrengthMeterScript>();
            if (hsmScript != null)
            {
                // Defaults to true when nothing is stored.
                bool isHsmEnabled = LocalStorage.instance.GetBool(HandStrengthMeterEnabled, true);
                if (isHsmEnabled)
                {
                    hsmScript.EnableHSM();
                }
                else
                {
                    hsmScript.DisableHSM();
                }
            }
            else
            {
                Log.ChannelError("HandStrengthMeterTooltip", "OnCloseByClick: Could NOT Find the HSM!");
            }

            DismissPopup();
        }

        public void OnCloseByStand()
        {
            ExecuteHSMZTrack(StaticEvents.Lobby.ClassName.BankrollHandStrength, StaticEvents.Lobby.Genus.Click);

            // This private EnableHSM stores the flag but sends nothing to the meter's FSM.
            EnableHSM();
            DismissPopup();
        }

        private void EnableHSM()
        {
            LocalStorage.instance.SetBool(HandStrengthMeterEnabled, true);
            StartCoroutine(SmartHammerPopup.ShowPopup(HandStrengthMeterEnabled, ()=>{}));

            PokerGameManager gameManager = Service.Get<PokerGameManager>();
            // Reads the user's player from the table state machine; the message is skipped when
            // there is no player or no PokerTableMessager exists.
            PokerPlayer player = gameManager.tableStateMachine.table.GetPlayerAtSeat(gameManager.tableStateMachine.table.userSeat);

            PokerTableMessager messager = FindObjectOfType<PokerTableMessager>();
            if (messager != null && player != null)
            {
                messager.ShowPlayerMessage(Localizer.Instance.GetTextByKey("Hand Strength Meter Enabled"), Wellezo.Poker.Unity.Table.QueuedActionType.None, player.seatNumber, 3000);
            }
        }
    }
}
