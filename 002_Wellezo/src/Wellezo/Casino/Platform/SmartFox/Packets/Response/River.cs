using System.Xml.XPath;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacket]
	public class River : StringXtResponseBase, ISmartFoxStringResponsePacket
	{
		public const string Command = "river";
		
		private const int CardRankIndex = 4;
		private const int CardSuitIndex = 5;
		
		public Card card;
	}
}
