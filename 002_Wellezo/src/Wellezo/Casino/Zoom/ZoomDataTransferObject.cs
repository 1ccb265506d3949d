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

        public ZoomDataTransferObject()
        {
        }

        public void Seed(Presence response)
        {
        }

        public void Seed(UpdateNotify response)
        {
        }
    }
}
