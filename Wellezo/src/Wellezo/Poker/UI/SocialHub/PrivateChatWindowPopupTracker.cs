/*
 * The chat popup's tracking component. It holds the buddy's id as text, which
 * PrivateChatWindowPopup.Initialize sets and which is hidden from the inspector. It also holds a
 * keyboard controller reference and the buddy's status.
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
    public class PrivateChatWindowPopupTracker : Behavior, IDictionaryDataBindingUpdater 
    {
        #region inspector fields
        [HideInInspector]
        public string buddyZLiveId = "unknown";
        [SerializeField] private PrivateChatKeyboardController keyboardController;
        #endregion

        private string buddyStatus;

        private void Start() 
        {
        }

        public void UpdateFromDictionary(CheckableDictionary dictionary)
        {
        }

        private void TrackMessage(string message)
        {
        }
    }
}
