namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    public class JsonXtResponse : JsonXtResponseBase, ISmartFoxJsonResponsePacket
    {
       
    }
}
