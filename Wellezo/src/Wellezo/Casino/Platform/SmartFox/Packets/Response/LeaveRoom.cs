/*
 * Reads the leaveRoom system XML message; roomId is the id attribute of /msg/body/rm, kept as a
 * string rather than a number.
 */
namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class LeaveRoom : XmlResponseBase, ISmartFoxXmlResponsePacket
    {
        public const string Command = "leaveRoom";

        public override string commandKey
        {
            get { return Command; }
        }

        public override string actionKey
        {
            get { return "sys"; }
        }

        [XPath("/msg/body/rm/@id")]
        public string roomId;
    }
}
