/*
 * Abstract base for the slots states: it derives from the state machine's State type and
 * implements IStateEventHandler. Each instance keeps its own dictionary that maps command strings
 * to SlotsStateResponseHandler delegates, and subclasses fill it through the protected
 * AddSupportedCommand. The public Execute method receives events, and ShowErrorPopup is a
 * protected helper that subclasses share. Every concrete state, such as the selector and spin
 * states, passes its SlotsStateMachine through this constructor.
 */
using System.Collections.Generic;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.StateMachine;
using Wellezo.Poker.Slots.Common.Model;
using Wellezo.Poker.Slots.Common.Smartfox;
using Wellezo.Poker.Slots.Common.Smartfox.Packets.Response;
using Wellezo.Core.Util;

namespace Wellezo.Poker.Slots.Common.Smartfox.State
{
    /// <summary>
    /// *** SHARED ***
    /// Smart fox state that can be used to respond to smart fox events based on state.
    /// 
    /// Example:
    ///
    /// Unity Client              Smartfox Server
    /// ---------------------------------------
    /// a) sends packet to server
    ///                           b) server responds with "success"
    /// c) receives "success" thus triggering SlotsSpinFinishedEvent
    ///                           d) server responds with "SlotsSpin"
    /// e) receives "SlotsSpin" thus triggering SlotsSpinFinishedEvent (b will be dropped due to lack of handler)
    /// f) Updates local user state from this event
    /// </summary>
    public abstract class SlotsState : Wellezo.Casino.StateMachine.State, IStateEventHandler
    {
        /// <summary>
        /// Private, so subclasses cannot see it and declare their own Name constants instead.
        /// </summary>
        private const string Name = "BaseSlotsState";

        /// <summary>
        /// Keyed by command string, so each command can map to at most one handler in a given state
        /// instance.
        /// </summary>
        private Dictionary<string, SlotsStateResponseHandler> supportedCommands;

        /// <summary>
        /// Every concrete state calls this from its own constructor with the machine it was given.
        /// </summary>
        public SlotsState(SlotsStateMachine machine)
        {
            StateMachine = machine;
            parentStateMachine = machine;
            supportedCommands = new Dictionary<string, SlotsStateResponseHandler>();
        }

        /// <summary>
        /// The machine this state was built for, through which it reaches the slots session.
        /// </summary>
        protected SlotsStateMachine StateMachine { get; private set; }

        /// <summary>
        /// Called when receiving a smart fox command, this method can delegate handling of a
        /// -method-- commands to a delegate method.
        ///
        /// To create a handler, create a function like so:
        /// private SmartFoxCommandMethod MyCommandMethodHandler(SmartFoxCommandEventArgs eventArgs) {
        ///     // eventArgs.Command will have Cmd.MethodKey as the key to this handler.
        /// }
        /// </summary>
        protected void AddSupportedCommand(string cmd, SlotsStateResponseHandler handler = null)
        {
            if (!supportedCommands.ContainsKey(cmd))
            {
                AddEventHandler(cmd, this);
            }
            supportedCommands[cmd] = handler;
        }

        /// <summary>
        /// Receives the state that raised the event, a string event key and the payload typed as
        /// object, so whatever handles the payload must cast it to the type it expects.
        /// </summary>
        public void Execute(Wellezo.Casino.StateMachine.State requestingState, string eventKey, object eventData)
        {
            SlotsStateResponseHandler handler;
            if (supportedCommands.TryGetValue(eventKey, out handler) && handler != null)
            {
                handler(eventKey, eventData as ISmartFoxPacket);
            }
        }

        /// <summary>
        /// Launch an error popup
        /// </summary>
        /// <param name="title">Title of the error popup</param>
        /// <param name="body">Body text of the error popup</param>
        protected void ShowErrorPopup(string title, string body)
        {
            Log.ChannelError(SlotsSession.LogChannel, title + ": " + body);
        }
    }
}
