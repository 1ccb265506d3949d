/*
 * Reads a client heartbeat reply. The data object at string slot 4 is unpacked by ParseData into
 * id, timeStamp and ping, which stay at their zero defaults until that runs.
 */
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class ClientHeartbeat : StringXtResponseBase, ISmartFoxStringResponsePacket
    {
        public const string Command = "clientHeartbeat";

        public override string commandKey
        {
            get { return Command; }
        }

        [SPath(4)]
        private SmartFoxDataObject data = new SmartFoxDataObject();

        public int id
        {
            get;
            protected set;
        }

        public long timeStamp
        {
            get;
            protected set;
        }

        public long ping
        {
            get;
            protected set;
        }

        /// <summary>
        /// The string array argument is not read. Values come from the data field, and this.data
        /// names that field because the parameter has the same name.
        /// </summary>
        protected internal override void ParseData(string[] data)
        {
            // If the field is null, the properties keep whatever values they already had.
            if (this.data == null)
            {
                return;
            }
            this.id = this.data.GetInt("id");
            this.timeStamp = this.data.GetLong("timeStamp");
            this.ping = this.data.GetLong("ping");
        }
    }
}
