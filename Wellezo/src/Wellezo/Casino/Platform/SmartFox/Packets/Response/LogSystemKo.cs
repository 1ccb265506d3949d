/*
 * Reads the logSystemKO system XML message, whose errorString is the e attribute of
 * /msg/body/login.
 */
namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class LogSystemKo : XmlResponseBase, ISmartFoxXmlResponsePacket
    {
        public const string Command = "logSystemKO";

        public override string commandKey
        {
            get { return Command; }
        }

        public override string actionKey
        {
            get { return "sys"; }
        }

        [XPath("/msg/body/login/@e")]
        public string errorString;
    }
}
