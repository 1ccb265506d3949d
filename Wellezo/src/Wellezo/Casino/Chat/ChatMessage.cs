namespace Wellezo.Casino.Chat
{
    public class ChatMessage
    {
        /// <summary>
        ///     The type of chat message.
        /// </summary>
        public enum MessageType
        {
            Public,
            Private,
            Dealer,
            Moderator,
            Admin
        }

        // Information needed for all
        // What type of message.
        public MessageType type;

        // The user id of the user to whom the PM is being sent.
        public int recipientUserId;

        // What message was sent.
        public string text;

        public ChatMessage(MessageType type, int recipientUserId, string text)
        {
            this.type = type;
            this.recipientUserId = recipientUserId;
            this.text = text;
        }

        public ChatMessage(MessageType type, string text)
        {
            this.type = type;
            this.text = text;
        }

        public ChatMessage(string text) : this(MessageType.Public, text)
        {
        }

        public ChatMessage()
        {
        }
    }
}
