/*
 * Reads the string-format "userLevelledUp" response. A data object mapped from field index 4
 * supplies the new level and the chip reward, and each falls back to a default of zero when its
 * key is absent.
 */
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
		
		public const int DefaultLevel = 0;
		public const long DefaultReward = 0;

		[SPath(4)]
		private SmartFoxDataObject data;

		/// <summary>The user's new level, and the chips it rewards.</summary>
		public int level
		{
			// Checks Children for the key first, so a message without "level" yields DefaultLevel
			// instead of reaching GetInt.
			get { return this.data.Children.ContainsKey("level") ? this.data.GetInt("level") : DefaultLevel; }
		}

		public long reward
		{
			get { return this.data.Children.ContainsKey("reward") ? this.data.GetLong("reward") : DefaultReward; }
		}
	}
}
