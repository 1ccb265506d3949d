using System.Collections.Generic;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class CasinoRoomList : JsonXtResponseBase, ISmartFoxJsonResponsePacket
    {
        public const string Command = "RoomList";

        [JsonPath("rooms")]
        public List<CasinoRoom> rooms
        {
            get;
            private set;
        }
    }
}
