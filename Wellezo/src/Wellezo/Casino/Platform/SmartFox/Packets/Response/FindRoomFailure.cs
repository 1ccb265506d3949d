/*
 * Holds the findRoomFailure reply as an XML extension message, storing whatever data object it is
 * given and always returning true.
 */
namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class FindRoomFailure : XmlXtResponseBase, ISmartFoxXmlResponsePacket, IXmlXtResponse
    {
        public const string Command = "findRoomFailure";

        public override string commandKey
        {
            get { return Command; }
        }

        public bool SetDataObject(SmartFoxDataObject data)
        {
            this.dataObject = data;
            return true;
        }
    }
}
