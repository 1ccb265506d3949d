/*
 * Generic JSON extension response whose commandKey is whatever the commandName key held, so one
 * type serves any command.
 */
namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    public class JsonXtResponse : JsonXtResponseBase, ISmartFoxJsonResponsePacket
    {
        [JsonPath(COMMAND_KEY)]
        public string command;

        public override string commandKey
        {
            get { return this.command; }
        }
    }
}
