namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class LogSystemKo : XmlResponseBase, ISmartFoxXmlResponsePacket
    {
        public const string Command = "logSystemKO";

        [XPath("/msg/body/login/@e")]
        public string errorString;
    }
}
