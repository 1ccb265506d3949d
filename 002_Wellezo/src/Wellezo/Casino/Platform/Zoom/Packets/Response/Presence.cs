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
	}
}
