/*
 * Base for XML responses, reading the message type from the t attribute of msg and the action from
 * the action attribute of body; both start as empty strings.
 */
namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    public abstract class XmlResponseBase : ISmartFoxPacket
    {
        public abstract string commandKey
        {
            get;
        }

        public abstract string actionKey
        {
            get;
        }

        [XPath("/msg/@t")]
        public string messageType = string.Empty;

        [XPath("/msg/body/@action")]
        public string action = string.Empty;
    }
}
