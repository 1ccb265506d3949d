namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class Logout : XmlResponseBase, ISmartFoxXmlResponsePacket
    {
        public const string Command = "logout";
    }
}
