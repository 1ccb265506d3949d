/*
 * Sits between the private chat feature and a PrivateChatWindow for one buddy. buddyInfo, set by
 * Initialize, is read by the feature callback and by every received message. Once the feature
 * loads, the controller subscribes to MessagesReceived, shows the stored conversation and marks it
 * read. A message's id is its index in the buddy's conversation. confirmedMessages keeps each
 * index shown only once. pendingMessages holds the player's lines by client id until they are
 * marked sent or not sent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Auth;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Localization;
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
    /// <summary>
    /// The private chat with one buddy: shows the conversation so far and each message as it comes (read once shown),
    /// and sends the lines the keyboard enters, pending in the window until sent (or marked as not sent).
    /// </summary>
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
            // Resolved once so that every failed send reuses the same localized text.
            this.sendFailedLocalizedText = LocalizationService.Get(this.sendFailedLocalizationKey);
            this.keyboardController.MessageEntered += this.OnChatMessageEntered;
            UserData user = CasinoApp.Instance.user.userData;
            // long.Parse throws if the user's zid is not a number.
            this.playerInfo = new ChatParticipantInfo(long.Parse(user.zid), user.picture);
        }

        private void Start() 
        {
            // Until this callback succeeds privateChatSessionOpened stays false, and lines the
            // keyboard enters are shown as not sent.
            CasinoApp.Instance.features.GetFeatureSafe<PrivateChatFeature>(this.OnPrivateChatFeature, PrivateChatFeature.PrivateChatShouldLoadDelegates);
        }

        private void OnDestroy() 
        {
            this.keyboardController.MessageEntered -= this.OnChatMessageEntered;
            // PrivateChat returns null once the app instance is gone, and the unsubscribe is then
            // skipped.
            PrivateChatFeature feature = PrivateChat();
            if (feature != null)
            {
                feature.MessagesReceived -= this.OnPrivateChatMessagesReceived;
            }
        }
        #endregion

        /// <summary>
        /// The buddy this window chats with.
        /// </summary>
        public void Initialize(long buddyZLiveId, string buddyImageUrl)
        {
            this.buddyInfo = new ChatParticipantInfo(buddyZLiveId, buddyImageUrl);
        }

        private static PrivateChatFeature PrivateChat()
        {
            return CasinoApp.Instance == null ? null : CasinoApp.Instance.features.GetFeature<PrivateChatFeature>(PrivateChatFeature.Feature);
        }

        private void OnPrivateChatFeature(Feature feature, string name, bool successful)
        {
            PrivateChatFeature privateChat = feature as PrivateChatFeature;
            // Unity's equality makes a destroyed component compare equal to null, so a callback
            // arriving after the window was destroyed does nothing.
            if (!successful || privateChat == null || this == null)
            {
                return;
            }
            // Subscribing before the stored conversation is shown means a message can reach both
            // paths; confirmedMessages lets only the first one add it.
            privateChat.MessagesReceived += this.OnPrivateChatMessagesReceived;
            this.privateChatSessionOpened = true;
            this.ProcessNewChatMessages(this.buddyInfo.zLiveId, privateChat.GetConversation(this.buddyInfo.zLiveId));
            privateChat.MarkConversationRead(this.buddyInfo.zLiveId);
        }

        private CheckableDictionary MessageInfo(ChatParticipantInfo sender, string message)
        {
            CheckableDictionary info = new CheckableDictionary();
            info[ImageKey] = sender.imageUrl;
            info[MessageKey] = message;
            // Every message starts as succeeded; OnPrivateChatMessageNotSent switches it to false
            // for a failed line.
            info[SucceededKey] = true;
            return info;
        }

        private void OnChatMessageEntered(string message) 
        {
            PrivateChatFeature feature = PrivateChat();
            // The client id is the conversation's count before sending, which is the index the
            // line takes if it is appended. For example, a conversation of 4 messages gives id 4.
            // Without the feature, the count of pending lines is used instead.
            int clientMessageId = feature == null ? this.pendingMessages.Count : feature.GetConversation(this.buddyInfo.zLiveId).Count;
            // Stored before the window adds it, so OnPrivateChatMessageNotSent can find the text
            // to build the failed message.
            this.pendingMessages[clientMessageId] = message;
            this.privateChatWindow.AddPendingPlayerMessage(clientMessageId, this.MessageInfo(this.playerInfo, message));
            if (feature == null || !this.privateChatSessionOpened)
            {
                // Without the feature or an opened session the line is marked not sent at once,
                // and no send is attempted.
                this.OnPrivateChatMessageNotSent(clientMessageId);
                return;
            }
            feature.SendMessage(this.buddyInfo.zLiveId, message);
            // The message is the conversation's last one now.
            this.OnPrivateChatMessageSent(clientMessageId, clientMessageId);
        }

        private void OnPrivateChatMessageSent(int clientMessageId, int messageId) 
        {
            this.pendingMessages.Remove(clientMessageId);
            // Marking the index confirmed stops ProcessNewChatMessage from adding the same line
            // again when the feature reports it.
            this.confirmedMessages.Add(messageId);
            this.privateChatWindow.ConfirmPendingPlayerMessage(clientMessageId);
        }

        private void OnPrivateChatMessageNotSent(int clientMessageId) 
        {
            string message;
            // A client id no longer pending, already resolved either way, is left alone.
            if (!this.pendingMessages.TryGetValue(clientMessageId, out message))
            {
                return;
            }
            this.pendingMessages.Remove(clientMessageId);
            // The wrapper format gets the player's text as {0} and the localized failure text as
            // {1}.
            CheckableDictionary info = this.MessageInfo(this.playerInfo, string.Format(this.sendFailedTextFormatWrapper, message, this.sendFailedLocalizedText));
            info[SucceededKey] = false;
            this.privateChatWindow.ConfirmPendingPlayerMessage(clientMessageId, info);
        }

        private void OnPrivateChatMessagesReceived(long otherZLiveId,
            IList<PrivateChatMessage> messages) 
        {
            // Received events cover every conversation, and only this buddy's are shown; before
            // Initialize, buddyInfo is null and every event is dropped.
            if (this.buddyInfo == null || otherZLiveId != this.buddyInfo.zLiveId)
            {
                return;
            }
            this.ProcessNewChatMessages(otherZLiveId, messages);
            // Messages that arrive while the window is open count as read at once.
            PrivateChat().MarkConversationRead(otherZLiveId);
        }

        private void ProcessNewChatMessages(long otherZLiveId,
            IList<PrivateChatMessage> messages) 
        {
            foreach (PrivateChatMessage message in messages)
            {
                this.ProcessNewChatMessage(otherZLiveId, message);
            }
        }

        /// <summary>
        /// Shows a message of the conversation under its place in it, once: the player's own sent ones are shown already.
        /// </summary>
        private void ProcessNewChatMessage(long otherZLiveId,
                PrivateChatMessage message) 
        {
            // The message's place in the conversation becomes its id and the window's sort key;
            // for example, the third message gets 2.
            int messageId = PrivateChat().GetConversation(otherZLiveId).IndexOf(message);
            // HashSet.Add returns false for an index already shown, such as the player's own line
            // confirmed at send time.
            if (!this.confirmedMessages.Add(messageId))
            {
                return;
            }
            // A message from the buddy uses the buddy prefab and image; any other sender is
            // treated as the player.
            if (message.senderZid == otherZLiveId)
            {
                this.privateChatWindow.AddBuddyMessage(messageId, this.MessageInfo(this.buddyInfo, message.message));
            }
            else
            {
                this.privateChatWindow.AddPlayerMessage(messageId, this.MessageInfo(this.playerInfo, message.message));
            }
        }

    }
}
