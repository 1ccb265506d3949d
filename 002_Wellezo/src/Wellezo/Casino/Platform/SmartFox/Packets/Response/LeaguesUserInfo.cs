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
    }
}
