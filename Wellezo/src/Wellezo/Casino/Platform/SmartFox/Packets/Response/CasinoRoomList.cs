/*
 * Holds the JSON room list response: the rooms array is bound to rooms through the JsonPath
 * attribute, and GetRooms filters it by game type.
 */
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

        /// <summary>
        /// The rooms of the given game type, in the server's order.
        /// </summary>
        public List<CasinoRoom> GetRooms(string gameType)
        {
            // A null rooms list gives a new empty list. FindAll also returns a new list, so
            // callers can change the result without touching rooms. Matching uses string ==, so it
            // is ordinal and case-sensitive.
            return this.rooms == null ? new List<CasinoRoom>() : this.rooms.FindAll(room => room.gameType == gameType);
        }
    }
}
