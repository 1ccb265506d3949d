/*
 * Parses the Zoom "updateNotify" response. snUid comes from field 1 by SPath. ParseData splits
 * field 2 through SubFields and reads six values from the result by position, parsing the numeric
 * ones with SubFieldAsLong.
 */
using System.Xml.Serialization;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.Zoom.Packets.Response
{
	[ZoomPacketAttribute]
	public class UpdateNotify : ZoomResponsePacket, IZoomPacket
	{	
		public const string Command = "updateNotify";

		[SPath(1)]
		public string snUid;

		private const int GameInfoIndex = 2;
		
		/// <summary>
		/// These are positions within the game-info sub-fields, not within the message array.
		/// </summary>
		private const int ServerIdIndex = 0;
		private const int RoomIdIndex = 1;
		private const int RoomDescriptionIndex = 2;
		private const int RoomStakesIndex = 3;
		private const int ChipStackIndex = 4;
		private const int LevelIndex = 5;

		public int serverId;
		public int roomId;
		public string roomStakes;
		public string roomDescription;
		public long chipStack;
		public int level;

		/// <summary>
		/// The game info: server id, room id, room description, stakes, chip stack and level, ','-separated.
		/// </summary>
		protected internal override void ParseData(string[] data)
		{
			string[] gameInfo = SubFields(data, GameInfoIndex);
			// SubFieldAsLong returns long, so the server id, room id and level are cast down to
			// int; chipStack stays long.
			serverId = (int)SubFieldAsLong(gameInfo, ServerIdIndex);
			roomId = (int)SubFieldAsLong(gameInfo, RoomIdIndex);
			roomDescription = SubField(gameInfo, RoomDescriptionIndex);
			roomStakes = SubField(gameInfo, RoomStakesIndex);
			chipStack = SubFieldAsLong(gameInfo, ChipStackIndex);
			level = (int)SubFieldAsLong(gameInfo, LevelIndex);
		}
	}
}
