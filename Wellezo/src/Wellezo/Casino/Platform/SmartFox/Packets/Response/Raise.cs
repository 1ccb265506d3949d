/*
 * Maps a "raise" response carried as string data, reading the seat number, the bet amount and the
 * raising player's chip total from SPath positions 4, 5 and 6.
 */
using System.Xml.XPath;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacket]
	public class Raise : StringXtResponseBase, ISmartFoxStringResponsePacket
	{
		public const string Command = "raise";

		public override string commandKey
		{
			get { return Command; }
		}
		
		[SPath(4)]
		public int seatNumber;
		[SPath(5)]
		public long betAmount;
		[SPath(6)]
		public long raisingPlayerChipTotal;
	}
}
