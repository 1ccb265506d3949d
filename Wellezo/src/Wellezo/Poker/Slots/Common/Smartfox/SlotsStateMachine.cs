/*
 * Connects the slots session to listeners through four event channels: plain game events, and
 * selection events that carry an int, bool or string value. OnResponse turns a SmartFox response
 * packet into its event name and data and fires that on the game channel. Listeners implementing
 * IEventListener join or leave all four channels at once. Each Fire method checks its channel for
 * null because these events start with no handler.
 */
using System;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.SmartFox.Packets;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using Wellezo.Casino.StateMachine;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Slots.Common.Smartfox.Packets.Response;
using Wellezo.Poker.Slots.Common.Smartfox.State;
using Wellezo.Casino.Smartfox;
using EventHandler = Wellezo.Casino.StateMachine.EventHandler;

namespace Wellezo.Poker.Slots.Common.Smartfox
{
    public class SlotsStateMachine : StateMachine, IGameAbstractionLayer
    {
        private WeakReference smartfox;

        private event EventHandler gameEvent;
        private event SelectIntEventHandler intEvent;
        private event SelectBoolEventHandler boolEvent;
        private event SelectStringEventHandler stringEvent;

        public SlotsSession session { get; private set; }

        public SlotsStateMachine(SlotsSession session)
        {
            // Keeps the session it serves so that states can reach it, as SlotsJoinGameState does
            // through StateMachine.session.
            this.session = session;
            BringOnline(session);
        }

        /// <summary>
        /// Listens to the responses of the active SmartFox session, and of each session made active
        /// after it.
        /// </summary>
        public void BringOnline(SlotsSession session)
        {
            SmartfoxConnectionManager.Instance.newActiveSession += OnNewSmartfoxSession;
            OnNewSmartfoxSession(null, SmartfoxConnectionManager.Instance.activeSession);
        }

        private void OnNewSmartfoxSession(SmartfoxSession oldSession, SmartfoxSession newSession)
        {
            if (oldSession != null)
            {
                oldSession.RemoveGlobalResponseHandler(OnResponse);
            }
            if (newSession != null)
            {
                newSession.AddGlobalResponseHandler(OnResponse);
            }
            smartfox = new WeakReference(newSession);
        }

        private void UnhandledSfxEvent(Wellezo.Casino.StateMachine.State requestingState, string eventKey, object eventData)
        {
        }

        private void Dispose()
        {
            SmartfoxConnectionManager.Instance.newActiveSession -= OnNewSmartfoxSession;
            SmartfoxSession current = smartfox != null ? smartfox.Target as SmartfoxSession : null;
            if (current != null)
            {
                current.RemoveGlobalResponseHandler(OnResponse);
            }
        }

        private void OnResponse(string commandKey, ISmartFoxPacket packet)
        {
            // Each response goes to the current slots state under its command key; the state's
            // supported commands decide what it does with it.
            SendEvent(commandKey, packet);
        }

        #region IGameAbstractionLayer

        public void SubscribeToAllEvents(IEventListener listener)
        {
            // The listener's four methods are attached as method-group delegates. A listener
            // subscribed twice is attached twice and then called twice per event.
            SubscribeToGameEvents(listener.OnGameEvent);
            SubscribeToSelectEventsInt(listener.OnSelectInEvent);
            SubscribeToSelectEventsBool(listener.OnSelectBoolEvent);
            SubscribeToSelectEventsString(listener.OnSelectStringEvent);
        }

        public void SubscribeToGameEvents(EventHandler handler)
        {
            gameEvent += handler;
        }

        public void SubscribeToSelectEventsInt(SelectIntEventHandler handler)
        {
            intEvent += handler;
        }

        public void SubscribeToSelectEventsBool(SelectBoolEventHandler handler)
        {
            boolEvent += handler;
        }

        public void SubscribeToSelectEventsString(SelectStringEventHandler handler)
        {
            stringEvent += handler;
        }

        public void FireEvent(string eventName, CheckableDictionary data)
        {
            // With no empty default handler, this null check is what stops a fire with no
            // subscribers from throwing.
            if (gameEvent != null)
            {
                gameEvent.Invoke(eventName, data);
            }
        }

        public void FireSelectIntEvent(string eventName, string variableName, int val, CheckableDictionary data)
        {
            if (intEvent != null)
            {
                intEvent.Invoke(eventName, variableName, val, data);
            }
        }

        public void FireSelectBoolEvent(string eventName, string variableName, bool val, CheckableDictionary data)
        {
            if (boolEvent != null)
            {
                boolEvent.Invoke(eventName, variableName, val, data);
            }
        }

        public void FireSelectStringEvent(string eventName, string variableName, string val, CheckableDictionary data)
        {
            if (stringEvent != null)
            {
                stringEvent.Invoke(eventName, variableName, val, data);
            }
        }

        public void UnsubscribeFromAllEvents(IEventListener listener)
        {
            // Removal works because delegates built from the same method on the same listener
            // instance compare equal. A listener that was subscribed twice needs two removals.
            UnsubscribeFromGameEvents(listener.OnGameEvent);
            UnsubscribeFromSelectEventsInt(listener.OnSelectInEvent);
            UnsubscribeFromSelectEventsBool(listener.OnSelectBoolEvent);
            UnsubscribeFromSelectEventsString(listener.OnSelectStringEvent);
        }

        public void UnsubscribeFromGameEvents(EventHandler handler)
        {
            gameEvent -= handler;
        }

        public void UnsubscribeFromSelectEventsInt(SelectIntEventHandler handler)
        {
            intEvent -= handler;
        }

        public void UnsubscribeFromSelectEventsBool(SelectBoolEventHandler handler)
        {
            boolEvent -= handler;
        }

        public void UnsubscribeFromSelectEventsString(SelectStringEventHandler handler)
        {
            stringEvent -= handler;
        }
        #endregion
    }
}
