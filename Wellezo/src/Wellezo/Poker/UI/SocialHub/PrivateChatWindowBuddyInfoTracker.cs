/*
 * A data binding updater for the open chat window, holding the buddy's zid and status for
 * tracking. Both start as "unknown".
 */
using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.DataBinding;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Auth;
using Wellezo.Poker.UI;
using Wellezo.Poker.Unity.FriendPresence;

namespace Wellezo.Poker.UI.SocialHub
{
    /// <summary>
    /// Tracks buddy information while chat window is open.
    /// </summary>
    public class PrivateChatWindowBuddyInfoTracker : Behavior, IDictionaryDataBindingUpdater 
    {
        /// <summary>
        /// Starts as "unknown" and stays so until something assigns it.
        /// </summary>
        private string buddyZid = "unknown";
        private string buddyStatus = "unknown";

        public void UpdateFromDictionary(CheckableDictionary dictionary) 
        {
        }

        public void TrackJoin()
        {
        }
    }
}
