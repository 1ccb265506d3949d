/*
 * Holds the displayRoomList reply as an XML extension message; SetDataObject keeps the given
 * object as dataObject and always returns true.
 */
namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class DisplayRoomLists : XmlXtResponseBase, ISmartFoxXmlResponsePacket, IXmlXtResponse
    {
        public const string Command = "displayRoomList";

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
