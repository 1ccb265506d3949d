using System.Collections.Generic;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Platform.Zoom;
using Wellezo.Casino.Platform.Zoom.Packets;
using Wellezo.Casino.Platform.Zoom.Packets.Response;
using Wellezo.Casino.Zoom;
using Wellezo.Poker.Features.FriendPresence;
using Wellezo.Poker.Features.Zoom;

namespace Wellezo.Casino.PrivateChat
{
    /// <summary>
    /// Private chat with friends over the Zoom presence link: a message goes to the friend as an instant chat (the
    /// invite request carrying the text), and a friend's instant chats that are not table invitations are its
    /// messages. Keeps each friend's conversation and unread count, and hands on the unread counts by zid.
    /// </summary>
    [CasinoFeature(Feature)]
    public class PrivateChatFeature : FeatureFramework.Feature
    {
        public const string Feature = "PrivateChatFeature";

        public delegate void ConversationsChangedHandler(IDictionary<long, int> conversations);

        public delegate void MessagesReceivedHandler(long otherZLiveId, IList<PrivateChatMessage> messages);

        public event ConversationsChangedHandler ConversationsChanged;

        public event MessagesReceivedHandler MessagesReceived;

        private readonly Dictionary<long, List<PrivateChatMessage>> conversations = new Dictionary<long, List<PrivateChatMessage>>();

        private readonly Dictionary<long, int> unreadCounts = new Dictionary<long, int>();

        private ZoomSession zoomSession;

        /// <summary>
        /// Whether the delegates of a feature asked for may run: the chat has its link.
        /// </summary>
        public static bool PrivateChatShouldLoadDelegates(PrivateChatFeature feature)
        {
            return feature.zoomSession != null;
        }

        public int NumUnreadConversations
        {
            get
            {
                int count = 0;
                foreach (int unread in this.unreadCounts.Values)
                {
                    count += unread > 0 ? 1 : 0;
                }
                return count;
            }
        }

        public int UnreadCount(long zid)
        {
            int unread;
            return this.unreadCounts.TryGetValue(zid, out unread) ? unread : 0;
        }

        protected override void Init()
        {
            CasinoApp.Instance.features.GetFeatureSafe<PokerZoomFeature>(this.OnZoomFeatureRetrieved);
        }

        protected override void Dispose(bool disposing)
        {
            if (this.zoomSession != null)
            {
                this.zoomSession.RemoveResponseHandler(TableInvitation.Command, this.OnInstantChat);
                this.zoomSession = null;
            }
        }

        private void OnZoomFeatureRetrieved(FeatureFramework.Feature feature, string name, bool successful)
        {
            ZoomFeature zoomFeature = feature as ZoomFeature;
            if (!successful || zoomFeature == null || zoomFeature.zoomSession == null)
            {
                this.FinishInitialization(false);
                return;
            }
            this.zoomSession = zoomFeature.zoomSession;
            this.zoomSession.AddResponseHandler(TableInvitation.Command, this.OnInstantChat);
            this.FinishInitialization(true);
        }

        public IList<PrivateChatMessage> GetConversation(long zid)
        {
            List<PrivateChatMessage> conversation;
            return this.conversations.TryGetValue(zid, out conversation) ? conversation : new List<PrivateChatMessage>();
        }

        public void SendMessage(long zid, string message)
        {
            ZoomRequestPacket chat = new ZoomRequestPacket(FriendPresenceFeature.InviteRequest);
            chat.parameters["snUid"] = zid.ToString();
            chat.parameters["message"] = message;
            this.zoomSession.SendMessage(chat);
            this.Add(zid, new PrivateChatMessage { senderZid = long.Parse(CasinoApp.Instance.user.userData.zid), message = message });
        }

        /// <summary>
        /// The conversation with the friend has been read.
        /// </summary>
        public void MarkConversationRead(long zid)
        {
            this.unreadCounts[zid] = 0;
            this.NotifyConversationsChanged();
        }

        private void OnInstantChat(string commandKey, IZoomPacket packet)
        {
            TableInvitation chat = (TableInvitation)packet;
            long sender;
            if (chat.message == TableInvitation.TableInviteMessage || chat.snUid == null || !long.TryParse(chat.snUid.Split('_')[0], out sender))
            {
                return;
            }
            PrivateChatMessage message = new PrivateChatMessage { senderZid = sender, message = chat.message };
            this.Add(sender, message);
            this.unreadCounts[sender] = this.UnreadCount(sender) + 1;
            MessagesReceivedHandler received = this.MessagesReceived;
            if (received != null)
            {
                received(sender, new List<PrivateChatMessage> { message });
            }
            this.NotifyConversationsChanged();
        }

        private void Add(long zid, PrivateChatMessage message)
        {
            if (!this.conversations.ContainsKey(zid))
            {
                this.conversations[zid] = new List<PrivateChatMessage>();
            }
            this.conversations[zid].Add(message);
        }

        private void NotifyConversationsChanged()
        {
            ConversationsChangedHandler changed = this.ConversationsChanged;
            if (changed != null)
            {
                changed(new Dictionary<long, int>(this.unreadCounts));
            }
        }
    }
}
