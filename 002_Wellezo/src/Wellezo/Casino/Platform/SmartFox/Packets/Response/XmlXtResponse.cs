namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    public class XmlXtResponse : XmlXtResponseBase, ISmartFoxXmlResponsePacket
    {
       
    }
}
