/*
 * Answers "replayPots"; its data starts at string index 4, and the pot amounts are kept in a
 * private list of longs.
 */
using System.Collections.Generic;
using System.Xml.XPath;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacket]
	public class ReplayPots : StringXtResponseBase, ISmartFoxStringResponsePacket
	{
		public const string Command = "replayPots";

		public override string commandKey
		{
			get { return Command; }
		}
		private const int DataStartIndex = 4;
		List<long> potAmounts;
	}
}
