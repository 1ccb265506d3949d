/*
 * Shares the loginRequest command name with CasinoLoginOk, but is read as a JSON extension
 * response.
 */
namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class CasinoZoneLogin : JsonXtResponseBase, ISmartFoxJsonResponsePacket
    {
        public const string Command = "loginRequest";

        public override string commandKey
        {
            get { return Command; }
        }
    }
}
