using System.Xml.XPath;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacket]
	public class Street : StringXtResponseBase, ISmartFoxStringResponsePacket 
	{
		public const string Command = "street";
		
		[SPath(4)]
		private Card.Rank rank;
		[SPath(5)]
		private Card.Suit suit;
	}
}
