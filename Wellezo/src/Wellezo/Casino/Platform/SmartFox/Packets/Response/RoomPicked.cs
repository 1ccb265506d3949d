/*
 * Tells the client which room to join and its bucket number, read from string fields 4 and 5
 * through SPath attributes.
 */
using System.Xml.XPath;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacket]
	public class RoomPicked : StringXtResponseBase, ISmartFoxStringResponsePacket
	{
		public const string Command = "roomPicked";

		public override string commandKey
		{
			get { return Command; }
		}
		
		[SPath(4)]
		public int roomIdToJoin;
		[SPath(5)]
		public int bucketNumber;
	}
}
