namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class LeaveRoom : XmlResponseBase, ISmartFoxXmlResponsePacket
    {
        public const string Command = "leaveRoom";

        [XPath("/msg/body/rm/@id")]
        public string roomId;
    }
}
