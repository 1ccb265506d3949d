namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class LogOk : XmlXtResponseBase, ISmartFoxXmlResponsePacket, IXmlXtResponse
    {
        public const string Command = "logOK";

        private const int RejoinTypeNone = -1;

        public const int RejoinRoomNone = -1;

        private const int RejoinTimeNone = -1;
    }
}
