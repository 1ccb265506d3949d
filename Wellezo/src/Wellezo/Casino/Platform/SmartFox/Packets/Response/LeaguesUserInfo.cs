/*
 * Reads the leaguesUserInfo string response. Element 4 is parsed into a list of data objects, and
 * ParseData turns each object into a PlayerData by reading its seatNumber, leaguesTier and isElite
 * keys.
 */
using System.Collections.Generic;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class LeaguesUserInfo : StringXtResponseBase, ISmartFoxStringResponsePacket
    {
        public class PlayerData
        {
            public int seatNumber;

            public int leaguesTier;

            public bool isElite;
        }
        public const string Command = "leaguesUserInfo";

        public override string commandKey
        {
            get { return Command; }
        }

        [SPath(4)]
        private SmartFoxDataList userInfoData;

        public List<LeaguesUserInfo.PlayerData> playerData;

        /// <summary>
        /// One entry per seated player: its seat, its leagues tier and whether it is elite.
        /// </summary>
        protected internal override void ParseData(string[] data)
        {
            // The list is created before the null check, so a missing element 4 gives an empty
            // list rather than null.
            this.playerData = new List<LeaguesUserInfo.PlayerData>();
            if (this.userInfoData == null)
            {
                return;
            }
            foreach (SmartFoxDataObject player in this.userInfoData)
            {
                // Entries keep the order of the received list, not seat order.
                this.playerData.Add(new LeaguesUserInfo.PlayerData { seatNumber = player.GetInt("seatNumber"), leaguesTier = player.GetInt("leaguesTier"), isElite = player.GetBool("isElite") });
            }
        }
    }
}
