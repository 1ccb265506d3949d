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
    /// Given a buddy dictionary, will track things that we care about for this buddy (online status, etc).
    /// </summary>
    public class BuddyListCellTracker : Behavior, IDictionaryDataBindingUpdater 
    {
        private string buddyZLiveId = "unknown";
        private string zTrackPhylum = "unknown";
        private string zTrackClass = "unknown";
        private string bigBlind = null;
        private bool isOnline = false;

        public void UpdateFromDictionary(CheckableDictionary dictionary) 
        {
        }

        public void TrackJoinButtonPressed() 
        {
        }

        public void TrackChatButtonPressed()
        {
        }
    }
}
