/*
 * Generic XML extension response whose commandKey is dataObject's commandName entry, or null while
 * dataObject is unset.
 */
namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    public class XmlXtResponse : XmlXtResponseBase, ISmartFoxXmlResponsePacket
    {
        public override string commandKey
        {
            get { return this.dataObject != null ? this.dataObject.GetUtfString(JsonResponseBase.COMMAND_KEY) : null; }
        }
    }
}
