/*
 * Packet type for the ladderGameHighScore string command, adding no fields to those its base class
 * reads.
 */
namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class LadderGameHighScore : StringXtResponseBase, ISmartFoxStringResponsePacket
    {
        public const string Command = "ladderGameHighScore";

        public override string commandKey
        {
            get { return Command; }
        }
    }
}
