using System;
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.PrivateChat;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Unity.FriendPresence;
using Wellezo.Poker.UI.Popups;
using Object = UnityEngine.Object;

namespace Wellezo.Poker.UI.SocialHub
{
    public class PrivateChatWindowController : Behavior 
    {
        private const string ImageKey = "imageUrl";
        private const string MessageKey = "message";
        private const string SucceededKey = "succeeded";

        #region inspector fields
        [SerializeField] private PrivateChatWindow privateChatWindow;
        [SerializeField] private PrivateChatKeyboardController keyboardController;
        [SerializeField] private FriendPresenceDataSource buddyInfoDataSource;

        [SerializeField] private string maxDisplayedCachedMessagesLever;

        [SerializeField] private string sendFailedLocalizationKey;
        [SerializeField] private string sendFailedTextFormatWrapper;
        #endregion
        
        private string sendFailedLocalizedText;

        private ChatParticipantInfo buddyInfo;
        private ChatParticipantInfo playerInfo;
        private bool privateChatSessionOpened;
        private string buddyStatus;

        private readonly HashSet<int> confirmedMessages = new HashSet<int>();
        private readonly Dictionary<int, string> pendingMessages = new Dictionary<int,string>();

        #region monobehavior methods
        private void Awake()
        {
        }

        private void Start() 
        {
        }

        private void OnDestroy() 
        {
        }
        #endregion

        private void OnChatMessageEntered(string message) 
        {
        }

        private void OnPrivateChatMessageSent(int clientMessageId, int messageId) 
        {
        }

        private void OnPrivateChatMessageNotSent(int clientMessageId) 
        {
        }

        private void OnPrivateChatMessagesReceived(long otherZLiveId,
            IList<PrivateChatMessage> messages) 
        {
        }

        private void ProcessNewChatMessages(long otherZLiveId,
            IList<PrivateChatMessage> messages) 
        {
        }

        private void ProcessNewChatMessage(long otherZLiveId,
                PrivateChatMessage message) 
        {
        }

    }
}
