/*
 * Marks the JSON extension response with command key JoinCasinoRoom; it carries no fields of its
 * own.
 */
namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class CasinoJoinRoom : JsonXtResponseBase, ISmartFoxJsonResponsePacket
    {
        public const string Command = "JoinCasinoRoom";

        public override string commandKey
        {
            get { return Command; }
        }
    }
}
