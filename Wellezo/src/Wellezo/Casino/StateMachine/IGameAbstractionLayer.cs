using System;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.StateMachine
{
     public delegate void EventHandler(string command, CheckableDictionary data);
     public delegate void SelectIntEventHandler(string command, string variableName, int val, CheckableDictionary data);
     public delegate void SelectBoolEventHandler(string command, string variableName, bool val, CheckableDictionary data);
     public delegate void SelectStringEventHandler(string command, string variableName, string val, CheckableDictionary data);

     /// <summary>
     /// Client registers with GameAbstractionLayer to receive events for a specific game.
     /// </summary>
     public interface IGameAbstractionLayer
     {    

        /// <summary>
        /// Subscribes the client to all events for this game.
        /// </summary>
        /// <param name="listener"></param>
        void SubscribeToAllEvents(IEventListener listener);

        /// <summary>
        /// Subscribes the client to only game logic events for this game.
        /// </summary>
        /// <param name="handler"></param>
        void SubscribeToGameEvents(EventHandler handler);

        /// <summary>
        /// Subscribe the client to select logic events for the game
        /// </summary>
        /// <param name="handler"></param>
        void SubscribeToSelectEventsInt(SelectIntEventHandler handler);
        void SubscribeToSelectEventsBool(SelectBoolEventHandler handler);
        void SubscribeToSelectEventsString(SelectStringEventHandler handler);

        /// <summary>
        /// Fires a game event to GameAbstractionLayer.
        /// </summary>
        /// <param name="eventName"></param>
        void FireEvent(string eventName, CheckableDictionary data);
        void FireSelectIntEvent(string eventName, string variableName, int val, CheckableDictionary data);
        void FireSelectBoolEvent(string eventName, string variableName, bool val, CheckableDictionary data);
        void FireSelectStringEvent(string eventName, string variableName, string val, CheckableDictionary data);

        /// <summary>
        /// Unsubscribes a client from all events for this game.
        /// </summary>
        /// <param name="listener"></param>
        void UnsubscribeFromAllEvents(IEventListener listener);

        /// <summary>
        /// Unsubscribes a client from all game logic events for this game.
        /// </summary>
        /// <param name="handler"></param>
        void UnsubscribeFromGameEvents(EventHandler handler);

        /// <summary>
        /// Unsubscribe the client from the select logic events for the game
        /// </summary>
        /// <param name="handler"></param>
        void UnsubscribeFromSelectEventsInt(SelectIntEventHandler handler);
        void UnsubscribeFromSelectEventsBool(SelectBoolEventHandler handler);
        void UnsubscribeFromSelectEventsString(SelectStringEventHandler handler);
     }
}
