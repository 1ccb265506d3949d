using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.StateMachine
{
     /// <summary>
     /// Client registers with GameAbstractionLayer to receive events for a specific game.
     /// </summary>
     public interface IEventListener
     {    
        /// <summary>
        /// Called when a game event is received from GAL.
        /// </summary>
        /// <param name="eventName"></param>
        /// <param name="data"></param>
        void OnGameEvent(string eventName, CheckableDictionary data);
        void OnSelectInEvent(string eventName, string variableName, int val, CheckableDictionary data);
        void OnSelectBoolEvent(string eventName, string variableName, bool val, CheckableDictionary data);
        void OnSelectStringEvent(string eventName, string variableName, string val, CheckableDictionary data);
     }
}
