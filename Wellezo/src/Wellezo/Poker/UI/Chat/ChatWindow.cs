/*
 * Base chat log. Each message is recorded on MyPlayer and added as a ChatGridItem row under the
 * table. The oldest row is removed when the row count passes numberOfChatMessages, and the dealer
 * and player windows derive from this class.
 */
using UnityEngine;

using Wellezo.Casino.Chat;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;

using Wellezo.Poker.Features;
using Wellezo.Poker.Table;

namespace Wellezo.Poker.UI.Chat
{
    public class ChatWindow : Behavior
    {
        private const int NamePadding = 10;

        [SerializeField]
        private GameObject chatGridObject;
        
        [SerializeField]
        private UITable chatTable;

        [SerializeField]
        private UIPanel chatPanel;

        private SmartfoxChat smartfoxChat;
        public SmartfoxChat sfxChat
        {
            protected set
            {
                smartfoxChat = value;
            }
            get
            {
                return smartfoxChat;
            }
        }

        /// <summary>
        /// Found on the chat table in OnEnable; it stays null when no table is assigned.
        /// </summary>
        private UIScrollView scrollView;

        public int numberOfChatMessages;
        private Transform chatPanelTransform;

        private void Awake()
        {
            this.chatPanelTransform = this.chatPanel.transform;
        }

        protected virtual void OnEnable()
        {
            if (this.chatTable != null)
            {
                this.scrollView = this.chatTable.GetComponent<UIScrollView>();
            }
        }

        public void AddChatMessage(string message)
        {
            this.AddChatMessage(string.Empty, message);
        }
        public virtual void AddChatMessage(string name, string message)
        {
            MyPlayer.AddChatMessage(name,message);
            // The row is added as the last child, so child 0 is always the oldest row.
            GameObject messageObject = NGUITools.AddChild(this.chatTable.gameObject, this.chatGridObject);
            ChatGridItem chatGridItem = messageObject.GetComponent<ChatGridItem>();

            this.AddObjectToDisplay(messageObject);

            // An empty name selects the plain white format; any other name gets the
            // name-and-message format.
            if (name == string.Empty)
            {
                chatGridItem.SetMessage(message);
            }
            else
            {
                chatGridItem.Set(name, message);
            }
        }

        private void AddObjectToDisplay(GameObject chatObject)
        {
            // Counted after the new row is added, so it includes that row.
            int chatMessageCount = this.chatTable.transform.childCount;

            if (chatMessageCount > 10)
            {
                scrollView.panel.transform.localPosition = new Vector3(0, 97.5f, 0);
            }

            // Removes at most one row per call, the oldest. Example: with numberOfChatMessages 10
            // and 11 rows, row 0 is destroyed and 10 remain.
            if (chatMessageCount > this.numberOfChatMessages)
            {
                var decision = this.chatTable.transform.GetChild(0);

                NGUITools.Destroy(decision.gameObject);

                return;
            }
        }

        private void MoveToBottom()
        {
        }
    }
}
