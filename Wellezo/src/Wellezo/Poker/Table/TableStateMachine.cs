/*
 * Table-level state machine that owns the PokerTableModel and relays events to listeners. The
 * constructor subscribes to Smartfox session changes, and each new session gets OnResponse, which
 * hands every table response to the current table state. FireEvent delivers game events to subscribers, or
 * queues them while nobody has subscribed. SubscribeToAllEvents replays that queue to the first
 * full listener before attaching it. The select int, bool and string events go straight to their
 * handlers with no queue, and Dispose is what detaches the static session-change subscription.
 */
using System;
using System.Collections.Generic;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.StateMachine;
using Wellezo.Casino.Utility;

using Wellezo.Poker.Table;

using UnityEngine;




using EventHandler = Wellezo.Casino.StateMachine.EventHandler;
using Wellezo.Core.Util;

namespace Wellezo.Poker.Table
{
    /// <summary>
    /// Exposes event firing and subscription through IGameAbstractionLayer; the Started flag
    /// checked in FireEvent comes from the base StateMachine.
    /// </summary>
    public class TableStateMachine : Wellezo.Casino.StateMachine.StateMachine, IDisposable, IGameAbstractionLayer
    {
        //--------------------------------------------------------
        // Private Members
        //--------------------------------------------------------
        private const string Name = "TableStateMachine";
        /// <summary>
        /// Game events fired while gameEvent had no subscribers, kept in firing order and drained
        /// only by SubscribeToAllEvents.
        /// </summary>
        private Queue<KeyValuePair<string, CheckableDictionary>> missedEventQueue;
        private WeakReference smartfox;
        
        //--------------------------------------------------------
        // Public Members
        //--------------------------------------------------------
        public PokerTableModel table;
        
        //--------------------------------------------------------
        // Private Members
        //--------------------------------------------------------
        private event EventHandler gameEvent;
        /// <summary>
        /// The three select events carry an event name, a variable name, a typed value and data;
        /// unlike gameEvent they have no missed-event queue.
        /// </summary>
        private event SelectIntEventHandler intEvent;
        private event SelectBoolEventHandler boolEvent;
        private event SelectStringEventHandler stringEvent;

        /// <summary>
        /// Creates an instance of TableStateMachine
        /// </summary>
        public TableStateMachine(CheckableDictionary tableData) : base("TableStateMachine") 
        {
            // SessionChanged is static, so this subscription keeps the machine reachable until
            // Dispose removes it.
            SmartfoxConnectionManager.Instance.newActiveSession += this.OnNewSmartfoxSession;
            this.missedEventQueue = new Queue<KeyValuePair<string, CheckableDictionary>>();

            // The model is built from the same table data passed to the constructor; UpdateModel
            // later refreshes it from Smartfox.
            table = new PokerTableModel(tableData);
            this.OnNewSmartfoxSession(null, SmartfoxConnectionManager.Instance.activeSession);
        }

        /// <summary>
        /// Moves the response listener from the old session to the new one, so responses are
        /// handled only from the current session; a null argument on either side is skipped.
        /// </summary>
        private void OnNewSmartfoxSession(SmartfoxSession oldSession, SmartfoxSession newSession)
        {
            if (null != oldSession)
            {
                oldSession.RemoveGlobalResponseHandler(OnResponse);
            }
            
            if (null != newSession)
            {
                newSession.AddGlobalResponseHandler(OnResponse);
            }
        }

        
        //--------------------------------------------------------
        // Public Methods
        //--------------------------------------------------------

        /// <summary>
        /// Update the local model with the data from Smartfox
        /// </summary>
        /// <param name="tableData">The data from Smartfox.</param>
        public void UpdateModel(CheckableDictionary tableData)
        {
            // Delegates entirely to the model; no event is fired here.
            table.UpdateFromSmartfox(tableData);
        }

        /// <summary>
        /// Dispose removes externally registered events
        /// </summary>
        public void Dispose()
        {
            // The session-change subscription and the session's response handler are removed
            // here; event subscribers stay attached until they unsubscribe.
            SmartfoxConnectionManager.Instance.newActiveSession -= OnNewSmartfoxSession;
            if (SmartfoxConnectionManager.Instance.activeSession != null)
            {
                SmartfoxConnectionManager.Instance.activeSession.RemoveGlobalResponseHandler(OnResponse);
            }
        }

        private void OnResponse(string commandKey, ISmartFoxPacket packet)
        {
            {
                // Every response from the current session is passed on with its command key,
                // without filtering here.
                Wellezo.Poker.Table.State.TableState state = this.currentState as Wellezo.Poker.Table.State.TableState;
                if (state != null)
                {
                    state.HandleResponse(commandKey, packet);
                }
            }
        }

        #region Event Subscribe and Unsubscribe

        /// <summary>
        /// Adds to subscription list for all events and transitions
        /// </summary>
        /// <param name="listener">Anything implementing the <see cref="Wellezo.Casino.StateMachine.IEventListener" /></param>
        public void SubscribeToAllEvents(IEventListener listener)
        {
            // The queue is drained before the handlers are attached, so the listener sees the
            // missed events first and in firing order. Example: if "A" and then "B" were fired
            // with no subscriber, this listener gets A, then B, and only later events arrive
            // through gameEvent.
            while (this.missedEventQueue.Count > 0)
            {
                KeyValuePair<string, CheckableDictionary> missedEvent = this.missedEventQueue.Dequeue();
                listener.OnGameEvent(missedEvent.Key, missedEvent.Value);
            }
            // From here on gameEvent is not null, so FireEvent stops queueing.
            this.gameEvent += listener.OnGameEvent;
            this.intEvent += listener.OnSelectInEvent;
            this.boolEvent += listener.OnSelectBoolEvent;
            this.stringEvent += listener.OnSelectStringEvent;
        }

        /// <summary>
        /// Adds to subscription list for only game events.
        /// Game events are all events which are not select events.
        /// </summary>
        /// <param name="handler">Anything implementing the <see cref="Wellezo.Casino.StateMachine.EventHandler" /></param>
        public void SubscribeToGameEvents(EventHandler handler)
        {
            // Unlike SubscribeToAllEvents, this does not drain missedEventQueue. Queued events
            // stay queued, and once this handler is attached new events are no longer queued.
            this.gameEvent += handler;
        }

        /// <summary>
        /// Adds to subscripstion list for each event invoked using a select int event.
        /// </summary>
        /// <param name="handler">Anything implementing the <see cref="Wellezo.Casino.StateMachine.SelectIntEventHandler" /></param>
        public void SubscribeToSelectEventsInt(SelectIntEventHandler handler)
        {
            this.intEvent += handler;
        }

        /// <summary>
        /// Adds to subscripstion list for each event invoked using a select bool event.
        /// </summary>
        /// <param name="handler">Anything implementing the <see cref="Wellezo.Casino.StateMachine.SelectBoolEventHandler" /></param>
        public void SubscribeToSelectEventsBool(SelectBoolEventHandler handler)
        {
            this.boolEvent += handler;
        }

        /// <summary>
        /// Adds to subscripstion list for each event invoked using a select string event.
        /// </summary>
        /// <param name="handler">Anything implementing the <see cref="Wellezo.Casino.StateMachine.SelectStringEventHandler" /></param>
        public void SubscribeToSelectEventsString(SelectStringEventHandler handler)
        {
            this.stringEvent += handler;
        }

        //-----------------------------------

        /// <summary>
        /// Fires the event.
        /// </summary>
        /// <param name='eventName'>Event name.</param>
        /// <param name='data'>Event Journal data.</param>
        public void FireEvent(string eventName, CheckableDictionary data)
        {
            // Outside play mode the Started check is skipped. In play mode, an event fired before
            // the machine has started is only logged; it is neither delivered nor queued.
            if (Application.isPlaying && !this.Started)
            {
                // since we are in unity game play, it must be after starState call, return if not started.
                Log.Debug(Name, "FSM: Event blocked because FSM is not started");
            }
            else
            {
                // With no game-event subscribers the event is kept for the next
                // SubscribeToAllEvents instead of being lost.
                if (this.gameEvent == null)
                {
                    this.missedEventQueue.Enqueue(new KeyValuePair<string, CheckableDictionary>(eventName, data));
                }
                else
                {
                    this.gameEvent(eventName, data);
                }
            }
        }

        /// <summary>
        /// Fires the select int event.
        /// </summary>
        /// <param name='eventName'>Event name.</param>
        /// <param name='variableName'>Variable name.</param>
        /// <param name='val'>Value.</param>
        /// <param name='data'>Data.</param>
        public void FireSelectIntEvent(string eventName, string variableName, int val, CheckableDictionary data)
        {
            // There is no null check or queue, so at least one int handler must be subscribed,
            // since invoking a null delegate throws NullReferenceException. The bool and string
            // versions below follow the same rule.
            this.intEvent(eventName, variableName, val, data);
        }

        /// <summary>
        /// Fires the select bool event.
        /// </summary>
        /// <param name='eventName'>Event name.</param>
        /// <param name='variableName'>Variable name.</param>
        /// <param name='val'>Value.</param>
        /// <param name='data'>Data.</param>
        public void FireSelectBoolEvent(string eventName, string variableName, bool val, CheckableDictionary data)
        {
            this.boolEvent(eventName, variableName, val, data);
        }

        /// <summary>
        /// Fires the select string event.
        /// </summary>
        /// <param name='eventName'>Event name.</param>
        /// <param name='variableName'>Variable name.</param>
        /// <param name='val'>Value.</param>
        /// <param name='data'>Data.</param>
        public void FireSelectStringEvent(string eventName, string variableName, string val, CheckableDictionary data)
        {
            this.stringEvent(eventName, variableName, val, data);
        }

        //-----------------------------------

        /// <summary>
        /// Removes from subscription list for all events and transitions.
        /// </summary>
        /// <param name="listener">Anything implementing the <see cref="Wellezo.Casino.StateMachine.IEventListener" /></param>
        public void UnsubscribeFromAllEvents(IEventListener listener)
        {
            // Removing the listener's handlers can leave gameEvent null again, after which
            // FireEvent resumes queueing.
            this.gameEvent -= listener.OnGameEvent;
            this.intEvent -= listener.OnSelectInEvent;
            this.boolEvent -= listener.OnSelectBoolEvent;
            this.stringEvent -= listener.OnSelectStringEvent;
        }

        /// <summary>
        /// Removes from subscription list for game events only.
        /// Game events are all events which are not select events.
        /// </summary>
        /// <param name="handler">Anything implementing the <see cref="Wellezo.Casino.StateMachine.EventHandler" /></param>
        public void UnsubscribeFromGameEvents(EventHandler handler)
        {
            // If this was the last game-event handler, later game events are queued again.
            this.gameEvent -= handler;
        }

        /// <summary>
        /// Removes from subscripstion list for each event invoked using a select int event.
        /// </summary>
        /// <param name="handler">Anything implementing the <see cref="Wellezo.Casino.StateMachine.SelectIntEventHandler" /></param>
        public void UnsubscribeFromSelectEventsInt(SelectIntEventHandler handler)
        {
            this.intEvent -= handler;
        }

        /// <summary>
        /// Removes from subscripstion list for each event invoked using a select bool event.
        /// </summary>
        /// <param name="handler">Anything implementing the <see cref="Wellezo.Casino.StateMachine.SelectBoolEventHandler" /></param>
        public void UnsubscribeFromSelectEventsBool(SelectBoolEventHandler handler)
        {
            this.boolEvent -= handler;
        }

        /// <summary>
        /// Removes from subscripstion list for each event invoked using a select string event.
        /// </summary>
        /// <param name="handler">Anything implementing the <see cref="Wellezo.Casino.StateMachine.SelectStringEventHandler" /></param>
        public void UnsubscribeFromSelectEventsString(SelectStringEventHandler handler)
        {
            this.stringEvent -= handler;
        }
        #endregion
    }
}
