namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class FindRoomFailure : XmlXtResponseBase, ISmartFoxXmlResponsePacket, IXmlXtResponse
    {
        public const string Command = "findRoomFailure";

        public override string commandKey
        {
            get { return Command; }
        }
    }
}
