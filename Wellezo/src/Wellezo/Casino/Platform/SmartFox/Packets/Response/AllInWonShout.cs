/*
 * Maps the allInWonShout string command to a packet type that reads only its base class's fields.
 */
namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class AllInWonShout : StringXtResponseBase, ISmartFoxStringResponsePacket
    {
        public const string Command = "allInWonShout";

        public override string commandKey
        {
            get { return Command; }
        }
    }
}
