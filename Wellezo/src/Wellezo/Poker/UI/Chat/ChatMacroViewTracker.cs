/*
 * Checks at Awake that a chat window tracker is assigned and logs an error if not; it has no other
 * behavior.
 */
using UnityEngine;

using Wellezo.Casino.Unity;

using Wellezo.Core.Util;

namespace Wellezo.Poker.UI.Chat
{
    public class ChatMacroViewTracker : Behavior
    {
        public ChatWindowTracker windowTracker;
        
        void Awake()
        {
            if (windowTracker == null)
            {
                Loggers.Behavior.ErrorIf(true, "Needs Chat Window Tracker");
                return;
            }
        }

        void OnEnable()
        {
        }
    }
}
