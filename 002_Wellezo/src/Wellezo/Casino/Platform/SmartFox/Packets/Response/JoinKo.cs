namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class JoinKo : XmlResponseBase, ISmartFoxXmlResponsePacket
    {
        public const string Command = "joinKO";

        [XPath("/msg/body/error/@msg")]
        public string errorMessage;
    }
}
