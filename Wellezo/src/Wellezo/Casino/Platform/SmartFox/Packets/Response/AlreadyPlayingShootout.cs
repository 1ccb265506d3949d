/*
 * Packet type for the alreadyPlayingShootout string command; it adds no fields to those its base
 * class reads.
 */
namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class AlreadyPlayingShootout : StringXtResponseBase, ISmartFoxStringResponsePacket
    {
        public const string Command = "alreadyPlayingShootout";

        public override string commandKey
        {
            get { return Command; }
        }
    }
}
