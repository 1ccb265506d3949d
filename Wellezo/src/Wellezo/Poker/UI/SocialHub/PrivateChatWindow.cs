using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.DataBinding;
using Wellezo.Casino.Utility;
using Object = UnityEngine.Object;

namespace Wellezo.Poker.UI.SocialHub
{
    /// <summary>
    /// Private chat window.
    /// </summary>
    public class PrivateChatWindow : Behavior
    {
        private const int MessageInstanceNamePaddingDigits = 15;
        private const int TemporaryIdReservedDigits = 5;

        #region inspector fields
        [SerializeField] private UIWidget playerChatMessagePrefab;
        [SerializeField] private UIWidget buddyChatMessagePrefab;
        [SerializeField] private UITable messageTable;
        [SerializeField] private GameObject leftAnchor, rightAnchor;
        #endregion
        
        private readonly IDictionary<int, GameObject> pendingMessageGridObjects 
            = new Dictionary<int, GameObject>();

        private int lastMessageId = default(int);
        private bool isRepositionScheduled;

        #region monobehavior methods
        private void Awake() 
        {
        }

        private void OnDestroy() 
        {
        }

        private void OnDisable() 
        {
        }
        #endregion
        public void AddPlayerMessage(int messageId, CheckableDictionary messageInfo) 
        {
            this.AddMessage(this.playerChatMessagePrefab, messageId, 0, messageInfo);
        }

        public void AddBuddyMessage(int messageId, CheckableDictionary messageInfo) 
        {
            this.AddMessage(this.buddyChatMessagePrefab, messageId, 0, messageInfo);
        }

        /// <summary>
        /// A message's object in the table, named so that the table sorts it after the message it follows: the last
        /// message's id, then the temporary id (0 for a message that has its own id).
        /// </summary>
        private GameObject AddMessage(UIWidget prefab, int messageId, int temporaryId, CheckableDictionary messageInfo)
        {
            GameObject message = NGUITools.AddChild(this.messageTable.gameObject, prefab.gameObject);
            message.name = messageId.ToString().PadLeft(MessageInstanceNamePaddingDigits - TemporaryIdReservedDigits, '0')
                + temporaryId.ToString().PadLeft(TemporaryIdReservedDigits, '0');
            this.UpdateMessage(message, messageInfo);
            if (temporaryId == 0)
            {
                this.UpdateLastMessageId(messageId);
            }
            this.ScheduleReposition();
            return message;
        }

        private void UpdateMessage(GameObject message, CheckableDictionary messageInfo)
        {
            foreach (IDictionaryDataBindingUpdater updater in message.GetComponentsInChildren<IDictionaryDataBindingUpdater>(true))
            {
                updater.UpdateFromDictionary(messageInfo);
            }
        }

        /// <summary>
        /// Adds pending player message to the window.
        /// If the message with the specified temporary id exists in the list
        /// method does nothing and returns.
        /// </summary>
        /// <param name="temporaryId">The temporary id of the message.</param>
        /// <param name="messageInfo">The message info.</param>
        public void AddPendingPlayerMessage(int temporaryId, CheckableDictionary messageInfo) 
        {
            if (this.pendingMessageGridObjects.ContainsKey(temporaryId))
            {
                return;
            }
            this.pendingMessageGridObjects[temporaryId] = this.AddMessage(this.playerChatMessagePrefab, this.lastMessageId, temporaryId + 1, messageInfo);
        }

        /// <summary>
        /// Sets confirmed flag on the pending message: message color changes.
        /// </summary>
        /// <param name="temporaryId">The temporary id of the message.</param>
        public void ConfirmPendingPlayerMessage(int temporaryId) 
        {
            this.ConfirmPendingPlayerMessage(temporaryId, null);
        }

        /// <summary>
        /// Confirms pending player message if it exists in the list and updates the message info.
        /// </summary>
        /// <param name="temporaryId">The temporary id of the message.</param>
        /// <param name="messageInfo">The message info.</param>
        public void ConfirmPendingPlayerMessage(int temporaryId, CheckableDictionary messageInfo) 
        {
            GameObject message;
            if (!this.pendingMessageGridObjects.TryGetValue(temporaryId, out message))
            {
                return;
            }
            this.pendingMessageGridObjects.Remove(temporaryId);
            if (messageInfo != null)
            {
                this.UpdateMessage(message, messageInfo);
            }
        }

        private void UpdateLastMessageId(int messageId) 
        {
            this.lastMessageId = Math.Max(this.lastMessageId, messageId);
        }

        private void ScheduleReposition() 
        {
            this.messageTable.Reposition();
        }
    }
}
