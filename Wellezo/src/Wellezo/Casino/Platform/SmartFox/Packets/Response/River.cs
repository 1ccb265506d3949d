/*
 * Reads the river card straight from the rank at string index 4 and the suit at index 5.
 */
using System.Xml.XPath;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacket]
	public class River : StringXtResponseBase, ISmartFoxStringResponsePacket
	{
		public const string Command = "river";

		public override string commandKey
		{
			get { return Command; }
		}
		
		private const int CardRankIndex = 4;
		private const int CardSuitIndex = 5;
		
		public Card card;

		protected internal override void ParseData(string[] data)
		{
			// Fewer than 6 fields throws on the array index and a non-numeric field throws in
			// int.Parse; neither error is caught here.
			this.card = new Card(int.Parse(data[CardRankIndex]), int.Parse(data[CardSuitIndex]));
		}
	}
}
