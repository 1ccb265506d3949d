/*
 * Flat record of one friend's presence: network id, game, status, server and room ids, names,
 * picture and room stakes. It is filled by Seed from either a presence response or an update
 * notification. It also keeps the last distinct server and room ids, so a later update can be
 * compared with the room seen before.
 */
namespace Wellezo.Casino.Zoom
{
    using Wellezo.Casino.Platform.Zoom.Packets;
    using Wellezo.Casino.Platform.Zoom.Packets.Response;

    public class ZoomDataTransferObject
    {
        private const string On = "on";

        public string snUid;

        public string gameId;

        public string status;

        public int serverId;

        public int roomId;

        public string name;

        public string firstName;

        public string imageUrl;

        public string roomStakes;

        public string formattedRoomStakes;

        public string roomDescription;

        public int lastUniqueServerId;

        public int lastUniqueRoomId;

        private bool isSameRoomId;

        /// <summary>
        /// What the friend did, as the presence feature tells it: came online, sat down at a table, watches one, or
        /// went away.
        /// </summary>
        public enum Action
        {
            PLAYER_CAME_ONLINE,
            PLAYER_SAT_DOWN,
            PLAYER_SPECTATING,
            PLAYER_AWAY
        }

        /// <summary>
        /// A presence that is a table's or a tournament's game event rather than the player's own.
        /// </summary>
        public enum Type
        {
            Player,
            TableEvent,
            Tournament
        }

        public Action action;

        public int type;

        /// <summary>
        /// The game session's channel of a game event.
        /// </summary>
        public string channel;

        public ZoomDataTransferObject()
        {
        }

        /// <summary>
        /// The friend's zid as a number (the snUid), or 0.
        /// </summary>
        public int zid
        {
            get { int value; return int.TryParse(this.snUid, out value) ? value : 0; }
        }

        public long roomIdAsLong
        {
            get { return this.roomId; }
        }

        public string pictureUrl
        {
            get { return this.imageUrl; }
        }

        /// <summary>
        /// A friend whose status is "on" is online.
        /// </summary>
        public bool isOnline
        {
            get { return this.status == On; }
        }

        public void Seed(Presence response)
        {
            this.snUid = response.snUid;
            this.gameId = response.gameId;
            this.status = response.status;
            this.name = response.name;
            this.firstName = response.firstName;
            this.imageUrl = response.imageUrl;
            this.SeedRoom(response.serverId, response.roomId, response.roomStakes, response.roomDescription);
        }

        public void Seed(UpdateNotify response)
        {
            this.snUid = response.snUid;
            this.status = On;
            this.SeedRoom(response.serverId, response.roomId, response.roomStakes, response.roomDescription);
        }

        private void SeedRoom(int serverId, int roomId, string roomStakes, string roomDescription)
        {
            this.serverId = serverId;
            this.roomId = roomId;
            this.roomStakes = roomStakes;
            this.formattedRoomStakes = roomStakes;
            this.roomDescription = roomDescription;
            this.isSameRoomId = serverId == this.lastUniqueServerId && roomId == this.lastUniqueRoomId;
            if (!this.isSameRoomId)
            {
                this.lastUniqueServerId = serverId;
                this.lastUniqueRoomId = roomId;
            }
        }
    }
}
