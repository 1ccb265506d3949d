namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class AlreadyPlayingShootout : StringXtResponseBase, ISmartFoxStringResponsePacket
    {
        public const string Command = "alreadyPlayingShootout";
    }
}
