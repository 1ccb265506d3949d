using System.Xml.Serialization;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacketAttribute]
	public class UserLevelledUp : StringXtResponseBase, ISmartFoxStringResponsePacket
	{
        public const string Command = "userLevelledUp";

        public override string commandKey
        {
            get { return Command; }
        }
        public const int NoMoreGiftUnlocks = -1;
        public const int NoMoreRoomUnlocks = -1;
        public const int NoMoreAchievementUnlocks = -1;
		
		[SPath(4)]
		private SmartFoxDataObject data;
	}
}
