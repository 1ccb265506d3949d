/*
 * Holds the wiring for a blocking message overlay driven by a PlayMaker FSM: the names of the FSM
 * variables it writes and the events it sends, the FSM reference from the inspector, and cached
 * handles to the immediate-display flag and the message text variables.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.UI.Screens
{
    public class BlockingMessageOverlay : Behavior
    {
        /// <summary>
        /// These strings must match the variable and event names defined in the FSM.
        /// </summary>
        private const string FsmDisplayImmediateVariableName = "isDisplayImmediate";
        private const string FsmDisplayMessageTextVariableName = "messageText";
        private const string FsmDisplayEvent = "displayBlockingMessageOverlay";
        private const string FsmDismissEvent = "dismissBlockingMessageOverlay";

        [SerializeField]
        private PlayMakerFSM fsm;

        private FsmBool fsmIsDisplayImmediate;
        private FsmString fsmMessageText;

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

        public void OnDisplay(bool isDisplayImmediate, string messageText)
        {
        }

        public void OnDismiss()
        {
        }

        public void OnDismissCompleted()
        {
        }

        private void OnTableInfoReceived()
        {
        }
    }
}
