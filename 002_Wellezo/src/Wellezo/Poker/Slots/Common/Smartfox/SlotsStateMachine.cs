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
using SmartFox2X.Entities.Data;
using SmartFox2X.Requests;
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
        }

        public void BringOnline(SlotsSession session)
        {

        }

        private void UnhandledSfxEvent(Wellezo.Casino.StateMachine.State requestingState, string eventKey, object eventData)
        {
        }

        private void Dispose()
        {
        }

        private void OnResponse(string commandKey, ISmartFoxPacket packet)
        {
            // The packet supplies both the event name and its data, so each response maps to an
            // event without a per-command switch here.
            EventData eventData = packet.GetEventData();
            FireEvent(eventData.Name, eventData.Data);
        }

        #region IGameAbstractionLayer

        public void SubscribeToAllEvents(IEventListener listener)
        {
            // The listener's four methods are attached as method-group delegates. A listener
            // subscribed twice is attached twice and then called twice per event.
            SubscribeToGameEvents(listener.OnGameEvent);
            SubscribeToSelectEventsInt(listener.OnSelectEventInt);
            SubscribeToSelectEventsBool(listener.OnSelectEventBool);
            SubscribeToSelectEventsString(listener.OnSelectEventString);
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
                gameEvent.Invoke(this, eventName, data);
            }
        }

        public void FireSelectIntEvent(string eventName, string variableName, int val, CheckableDictionary data)
        {
            if (intEvent != null)
            {
                intEvent.Invoke(this, eventName, variableName, val, data);
            }
        }

        public void FireSelectBoolEvent(string eventName, string variableName, bool val, CheckableDictionary data)
        {
            if (boolEvent != null)
            {
                boolEvent.Invoke(this, eventName, variableName, val, data);
            }
        }

        public void FireSelectStringEvent(string eventName, string variableName, string val, CheckableDictionary data)
        {
            if (stringEvent != null)
            {
                stringEvent.Invoke(this, eventName, variableName, val, data);
            }
        }

        public void UnsubscribeFromAllEvents(IEventListener listener)
        {
            // Removal works because delegates built from the same method on the same listener
            // instance compare equal. A listener that was subscribed twice needs two removals.
            UnsubscribeFromGameEvents(listener.OnGameEvent);
            UnsubscribeFromSelectEventsInt(listener.OnSelectEventInt);
            UnsubscribeFromSelectEventsBool(listener.OnSelectEventBool);
            UnsubscribeFromSelectEventsString(listener.OnSelectEventString);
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
