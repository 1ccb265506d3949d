/*
 * Marks the logout XML response, a system-level message whose actionKey is "sys" beside the logout
 * command key.
 */
namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class Logout : XmlResponseBase, ISmartFoxXmlResponsePacket
    {
        public const string Command = "logout";

        public override string commandKey
        {
            get { return Command; }
        }

        public override string actionKey
        {
            get { return "sys"; }
        }
    }
}
