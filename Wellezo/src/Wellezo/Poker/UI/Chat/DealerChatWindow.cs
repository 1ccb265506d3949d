/*
 * Dealer chat log that empties a queue of cached dealer lines into the window, oldest first, with
 * each line shown as a plain message without a name.
 */
using System.Collections.Generic;

using UnityEngine;

using Wellezo.Casino.Unity;

using Wellezo.Poker.Features;
using Wellezo.Poker.Table;

namespace Wellezo.Poker.UI.Chat
{
    public class DealerChatWindow : ChatWindow
    {
        public void LoadCachedMessages(Queue<string> chatCache)
        {
            while (chatCache.Count > 0)
            {
                string message = chatCache.Dequeue();

                AddChatMessage(message);
            }
        }
    }
}
