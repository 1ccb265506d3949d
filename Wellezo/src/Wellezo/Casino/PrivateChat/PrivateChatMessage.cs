namespace Wellezo.Casino.PrivateChat
{
    /// <summary>
    /// One message of a private chat: who wrote it (a zid) and its text.
    /// </summary>
    public class PrivateChatMessage
    {
        public long senderZid;

        public string message;
    }
}
