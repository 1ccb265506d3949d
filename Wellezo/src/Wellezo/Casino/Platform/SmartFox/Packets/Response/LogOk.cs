/*
 * Holds the logOK XML extension message, whose SetDataObject stores the data unchanged and always
 * returns true. The -1 constants are named for no rejoin type, room and time, and only
 * RejoinRoomNone is public.
 */
namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class LogOk : XmlXtResponseBase, ISmartFoxXmlResponsePacket, IXmlXtResponse
    {
        public const string Command = "logOK";

        public override string commandKey
        {
            get { return Command; }
        }

        private const int RejoinTypeNone = -1;

        public const int RejoinRoomNone = -1;

        private const int RejoinTimeNone = -1;

        public bool SetDataObject(SmartFoxDataObject data)
        {
            this.dataObject = data;
            return true;
        }
    }
}
