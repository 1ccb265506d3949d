namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class CasinoJoinRoom : JsonXtResponseBase, ISmartFoxJsonResponsePacket
    {
        public const string Command = "JoinCasinoRoom";
    }
}
