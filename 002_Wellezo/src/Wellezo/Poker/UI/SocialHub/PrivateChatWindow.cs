using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino.Unity;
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
        }

        public void AddBuddyMessage(int messageId, CheckableDictionary messageInfo) 
        {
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
        }

        /// <summary>
        /// Sets confirmed flag on the pending message: message color changes.
        /// </summary>
        /// <param name="temporaryId">The temporary id of the message.</param>
        public void ConfirmPendingPlayerMessage(int temporaryId) 
        {
        }

        /// <summary>
        /// Confirms pending player message if it exists in the list and updates the message info.
        /// </summary>
        /// <param name="temporaryId">The temporary id of the message.</param>
        /// <param name="messageInfo">The message info.</param>
        public void ConfirmPendingPlayerMessage(int temporaryId, CheckableDictionary messageInfo) 
        {
        }

        private void UpdateLastMessageId(int messageId) 
        {
        }

        private void ScheduleReposition() 
        {
        }
    }
}
