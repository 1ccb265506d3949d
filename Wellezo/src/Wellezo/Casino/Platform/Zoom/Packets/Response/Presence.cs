/*
 * Parses the Zoom "pres" response. The uid, game id and status come from fields 1 to 3 by SPath.
 * ParseData reads the name and picture from fields 4 and 5, then splits field 6 through SubFields
 * into location values that it reads by position.
 */
using System.Xml.Serialization;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.Zoom.Packets.Response
{
	[ZoomPacketAttribute]
	public class Presence : ZoomResponsePacket, IZoomPacket
	{
		public const string Command = "pres";

		[SPath(1)]
		public string snUid;
		[SPath(2)] 
		public string gameId;
		[SPath(3)]
		public string status;
		
		private const int NameIndex = 4;
		private const int ImageIndex = 5;
		private const int LocationIndex = 6;

		/// <summary>
		/// These are positions within the location sub-fields, not within the message array.
		/// </summary>
		private const int ServerIdIndex = 0;
		private const int RoomIdIndex = 1;
		private const int RoomDescriptionIndex = 2;
		private const int RoomStakesIndex = 3;
		private const int ChipStackIndex = 4;
		private const int LevelIndex = 5;

		public int serverId;
		public int roomId;
		public string name;
		public string firstName;
		public string imageUrl;
		public string roomStakes;
		public string roomDescription;
		public long chipStack;
		public int level;

		/// <summary>
		/// The name (its first word is the first name), the picture, and the location: server id, room id,
		/// room description, stakes, chip stack and level, ','-separated.
		/// </summary>
		protected internal override void ParseData(string[] data)
		{
			// Missing trailing fields become empty strings, so the Split below never sees null. A
			// name without a space makes firstName the whole name, and an empty name gives an
			// empty firstName.
			name = NameIndex < data.Length ? data[NameIndex] : string.Empty;
			firstName = name.Split(' ')[0];
			imageUrl = ImageIndex < data.Length ? data[ImageIndex] : string.Empty;
			string[] location = SubFields(data, LocationIndex);
			// SubFieldAsLong returns long, so the ids and the level are cast down to int.
			serverId = (int)SubFieldAsLong(location, ServerIdIndex);
			roomId = (int)SubFieldAsLong(location, RoomIdIndex);
			roomDescription = SubField(location, RoomDescriptionIndex);
			roomStakes = SubField(location, RoomStakesIndex);
			chipStack = SubFieldAsLong(location, ChipStackIndex);
			level = (int)SubFieldAsLong(location, LevelIndex);
		}
	}
}
