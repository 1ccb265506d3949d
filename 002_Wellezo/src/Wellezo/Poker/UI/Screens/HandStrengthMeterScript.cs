using Wellezo.Casino.Analytics;
using Wellezo.Core.Util;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.AutoFinder;
using Wellezo.Poker.Analytics;
using Wellezo.Poker.TutorialSequences;
using Wellezo.Poker.Unity.Table;

using UnityEngine;

namespace Wellezo.Poker.UI.Screens
{
    public class HandStrengthMeterScript : Behavior
    {
        public const string HandStrengthMeterEnabled = "HandStrengthMeterEnabled";

        public const string HideHSM = "StartHSMHidden";
        public const string StartHSMEnabled = "StartHSMEnabled";
        public const string StartHSMDisabled = "StartHSMDisabled";
        public const string UserIsInHand = "UserIsInHand";

        public PlayMakerFSM fsm;
        public GameObject HsmBar;
        public float FadeAmount = 0.8f;
        public UISlider hsmSlider;

        private bool isHsmEnabled;

        public void DetermineHSMState()
        {
            if (fsm == null)
            {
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

            PokerGameManager gameManager = Service.Get<PokerGameManager>();
            PokerPlayer player = gameManager.PlayerManager.GetPlayerForFakeSeatNumber((int)Seat.OWNER);
            TableController controller = TableManager.Instance.ActiveTableController;

            if (player == null && fsm != null)
            {
                fsm.SetState("Hide");
            }
            else if ( controller == null ||
                      controller.settings == null ||
                      controller.settings.type == TableType.PrivateGame )
            {
                fsm.SetState("Disable");
            }
        }

        // Methods that send events to the FSM

        public void DisableHSM()
        {
            // Turn off Hand Strength Meter
            fsm.SendEvent("Disable");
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
            isHsmEnabled = false;

            // Save HSM state to user prefs
            Service.Get<LocalPrefsManager>().SetBool(HandStrengthMeterEnabled, isHsmEnabled);
            DetermineHSMState();
        }

        public void OnEnableHSM()
        {
            isHsmEnabled = true;

            // Save HSM state to user prefs
            Service.Get<LocalPrefsManager>().SetBool(HandStrengthMeterEnabled, isHsmEnabled);
            DetermineHSMState();
            CheckUserInHand();
        }

        public void UpdateHandStrength()
        {
            PokerGameManager gameManager = Service.Get<PokerGameManager>();
            PokerPlayer player = gameManager.PlayerManager.GetPlayerForFakeSeatNumber((int)Seat.OWNER);

            if (HsmBar == null || player == null)
            {
                return;
            }

            for(int i = 0; i< HsmBar.transform.childCount;i++)
            {
                GameObject lightBarObj = HsmBar.transform.GetChild(i).gameObject;
                UISprite sprite = lightBarObj.GetComponent<UISprite>();
                sprite.color = new Color(255, 255, 255);
               
            }

        }

        private void UpdateRankSlider(float newValue)
        {
            if (null == hsmSlider || fsm == null)
            {
                return;
            }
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

        public void ExecuteHSMZTrack(string className, string genus)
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
            PokerGameManager gameManager = Service.Get<PokerGameManager>();

            if (gameManager == null)
            {
                return;
            }

            PokerPlayer player = gameManager.PlayerManager.GetPlayerForFakeSeatNumber((int)Seat.OWNER);
            if (player != null)
            {
                if (gameManager.CurrentHandState == PokerGame.PokerHandState.Hole)
                {
                    if( player.status != PokerPlayer.Status.Out &&
                        player.status != PokerPlayer.Status.LeaveAfterHand &&
                        player.status != PokerPlayer.Status.Reserved &&
                        player.currentBet.amount == 0 &&
                        isHsmEnabled)
                    {
                        fsm.SendEvent(HandStrengthMeterScript.UserIsInHand);
                    }
                    else
                    {
                        fsm.SendEvent(HandStrengthMeterScript.HideHSM);
                    }
                }
                else if (gameManager.CurrentHandState != PokerGame.PokerHandState.None)
                {
                    if (player.status != PokerPlayer.Status.Out && player.status != PokerPlayer.Status.LeaveAfterHand && player.status != PokerPlayer.Status.Reserved)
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
