/*
 * Answers "replayPlayers"; its constants place the data from string index 4 onward, and the seat
 * indices are kept in a private list.
 */
using System.Collections.Generic;
using System.Xml.XPath;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacket]
	public class ReplayPlayers : StringXtResponseBase, ISmartFoxStringResponsePacket
	{
		public const string Command = "replayPlayers";

		public override string commandKey
		{
			get { return Command; }
		}
		private const int DataStartIndex = 4;
		private List<int> seatIndeces;
	}
}
