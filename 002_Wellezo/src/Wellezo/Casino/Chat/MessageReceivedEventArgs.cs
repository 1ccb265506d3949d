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
    }
}
