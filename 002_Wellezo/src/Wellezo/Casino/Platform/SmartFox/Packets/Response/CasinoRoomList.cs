using System.Collections.Generic;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class CasinoRoomList : JsonXtResponseBase, ISmartFoxJsonResponsePacket
    {
        public const string Command = "RoomList";

        public override string commandKey
        {
            get { return Command; }
        }

        [JsonPath("rooms")]
        public List<CasinoRoom> rooms
        {
            get;
            private set;
        }
    }
}
