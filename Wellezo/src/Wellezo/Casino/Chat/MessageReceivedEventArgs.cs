using System;

namespace Wellezo.Casino.Chat
{
    /// <summary>
    /// Event send out when chat message is received.
    /// </summary>
    public class MessageReceivedEventArgs: EventArgs
    {
        public ChatMessage.MessageType messageType;
        public int senderId;
        public int recipientId;
        public string message;
        /// <summary>
        /// The sender's seat at the table, counted from 1 as the table screen's seats are, or -1.
        /// </summary>
        public int seat = -1;
    }
}
