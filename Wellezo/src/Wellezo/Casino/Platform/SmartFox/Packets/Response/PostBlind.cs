/*
 * Carries a posted blind: the seat number, the amount posted and the player's chip stack, read
 * from string fields 4 to 6 through SPath attributes.
 */
using System.Xml.XPath;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacket]
	public class PostBlind : StringXtResponseBase, ISmartFoxStringResponsePacket
	{
		public const string Command = "postBlind";

		public override string commandKey
		{
			get { return Command; }
		}
		
		[SPath(4)]
		public int seatNumber;
		[SPath(5)]
		public long amount;
		[SPath(6)]
		public long playerChipStack;
	}
}
