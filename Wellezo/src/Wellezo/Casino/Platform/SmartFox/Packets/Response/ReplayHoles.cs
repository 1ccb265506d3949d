/*
 * Describes one seat's hole cards in a replay: the seat number sits at string index 4 and the
 * cards start at index 5. From there, the first card's rank and suit are at offsets 0 and 1 and
 * the second card's at offsets 2 and 3.
 */
using System.Collections.Generic;
using System.Xml.XPath;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacket]
	public class ReplayHoles : StringXtResponseBase, ISmartFoxStringResponsePacket
	{
		public const string Command = "replayHoles";

		public override string commandKey
		{
			get { return Command; }
		}
		
		private const int SeatIndex = 4;
		private const int CardStartIndex = 5;
		
		private const int HoleCard1RankIndex = 0;
		private const int HoleCard1SuitIndex = 1;
		private const int HoleCard2RankIndex = 2;
		private const int HoleCard2SuitIndex = 3;

		public List<Card> holeCards;
		private int _seatNumber;

		public int seatNumber
		{
			get
			{
				return this._seatNumber;
			}
			set
			{
				this._seatNumber = value;
			}
		}
	}
}
