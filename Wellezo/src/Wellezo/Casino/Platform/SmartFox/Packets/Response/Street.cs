/*
 * Gives the street card from the rank and suit enums at string indices 4 and 5; card builds a new
 * Card from them on each read.
 */
using System.Xml.XPath;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacket]
	public class Street : StringXtResponseBase, ISmartFoxStringResponsePacket 
	{
		public const string Command = "street";

		public override string commandKey
		{
			get { return Command; }
		}
		
		[SPath(4)]
		private Card.Rank rank;
		[SPath(5)]
		private Card.Suit suit;

		public Card card
		{
			get { return new Card(this.rank, this.suit); }
		}
	}
}
