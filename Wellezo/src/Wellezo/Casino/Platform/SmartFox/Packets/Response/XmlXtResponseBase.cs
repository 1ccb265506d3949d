/*
 * XML extension base: the body text is parsed into dataObject, and the action key is "xtRes", the
 * same as for string extension responses.
 */
namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    public abstract class XmlXtResponseBase : XmlResponseBase
    {      
        [XPath("/msg/body/text()")]
        public SmartFoxDataObject dataObject;

        public override string actionKey
        {
            get { return "xtRes"; }
        }
    }
}
