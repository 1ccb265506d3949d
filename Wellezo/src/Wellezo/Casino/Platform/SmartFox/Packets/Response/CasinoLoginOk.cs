/*
 * Holds the loginRequest reply as an XML extension message; SetDataObject stores the given
 * SmartFoxDataObject unchanged and always reports success.
 */
namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    public class CasinoLoginOk : XmlXtResponseBase, ISmartFoxXmlResponsePacket, IXmlXtResponse
    {
        public const string Command = "loginRequest";

        public override string commandKey
        {
            get { return Command; }
        }


        public CasinoLoginOk()
        {
        }

        public bool SetDataObject(SmartFoxDataObject data)
        {
            this.dataObject = data;
            return true;
        }
    }
}
