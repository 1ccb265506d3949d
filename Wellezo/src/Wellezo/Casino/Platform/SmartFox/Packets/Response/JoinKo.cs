/*
 * Reads the joinKO system XML message, whose one own field is the msg attribute of
 * /msg/body/error.
 */
namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class JoinKo : XmlResponseBase, ISmartFoxXmlResponsePacket
    {
        public const string Command = "joinKO";

        public override string commandKey
        {
            get { return Command; }
        }

        public override string actionKey
        {
            get { return "sys"; }
        }

        [XPath("/msg/body/error/@msg")]
        public string errorMessage;
    }
}
