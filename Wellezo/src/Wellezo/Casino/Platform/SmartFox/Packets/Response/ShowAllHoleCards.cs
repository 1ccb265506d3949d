/*
 * Maps each seat number in the packet to its two hole cards. From string index 4 the data comes in
 * five-field blocks: the seat, then the rank and suit of the first card, then the rank and suit of
 * the second.
 */
using System.Collections.Generic;
using System.Xml.XPath;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacket]
	public class ShowAllHoleCards : StringXtResponseBase, ISmartFoxStringResponsePacket
	{
		public const string Command = "showallholes";

		public override string commandKey
		{
			get { return Command; }
		}
		
		private const int HoleCardsStartingIndex = 4;
		private const int HoleCardsInfoLength = 5;
		
		private const int SeatNumberIndexOffset = 0;
		private const int HoleCard1RankIndexOffset = 1;
		private const int HoleCard1SuitIndexOffset = 2;
		private const int HoleCard2RankIndexOffset = 3;
		private const int HoleCard2SuitIndexOffset = 4;
		
		public Dictionary<int, Card[]> holeCards;

		protected internal override void ParseData(string[] data)
		{
			this.holeCards = new Dictionary<int, Card[]>();
			// A block is read only if all five of its fields fit and its seat field is not empty.
			// For example, 14 fields give blocks at 4 and 9, then the loop stops because 19 > 14.
			for (int i = HoleCardsStartingIndex; i + HoleCardsInfoLength <= data.Length && data[i].Length > 0; i += HoleCardsInfoLength)
			{
				// A repeated seat number overwrites the earlier entry instead of throwing.
				this.holeCards[int.Parse(data[i + SeatNumberIndexOffset])] = new Card[] {
					new Card(int.Parse(data[i + HoleCard1RankIndexOffset]), int.Parse(data[i + HoleCard1SuitIndexOffset])),
					new Card(int.Parse(data[i + HoleCard2RankIndexOffset]), int.Parse(data[i + HoleCard2SuitIndexOffset]))
				};
			}
		}
	}
}
