namespace Wellezo.Casino.Chat
{
    using Wellezo.Casino.Platform.PacketParsing;
    using Wellezo.Casino.Platform.SmartFox;
    using Wellezo.Casino.Platform.SmartFox.Packets.Response;

    /// <summary>
    /// A chat message from the QuickChat extension: %xt%QuickChat%room%text%private sender%public sender%.
    /// Values holds the text and the private message's sender (null when the message is public).
    /// </summary>
    [SmartFoxPacket]
    public class QuickChatMessage : StringXtResponseBase, ISmartFoxStringResponsePacket
    {
        public const string Command = "QuickChat";

        public override string commandKey
        {
            get { return Command; }
        }

        [SPath(3)]
        public int RoomId;

        [SPath(6)]
        public int SenderId;

        public object[] Values;

        protected internal override void ParseData(string[] data)
        {
            this.Values = new object[2];
            this.Values[0] = data.Length > 4 ? data[4] : string.Empty;
            int sender;
            if (data.Length > 5 && int.TryParse(data[5], out sender))
            {
                this.Values[1] = sender;
            }
        }
    }
}
