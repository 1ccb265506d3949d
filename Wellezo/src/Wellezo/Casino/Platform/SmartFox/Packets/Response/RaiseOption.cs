/*
 * Gives the betting limits for a turn: the amount to call and the smallest and largest raise, read
 * from string fields 4, 5 and 6 through SPath attributes.
 */
using System.Xml.XPath;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacket]
	public class RaiseOption : StringXtResponseBase, ISmartFoxStringResponsePacket
	{
		public const string Command = "raiseOption";

		public override string commandKey
		{
			get { return Command; }
		}
		
		[SPath(4)]
		public long callAmount;
		[SPath(5)]
		public long minimumRaise;
		[SPath(6)]
		public long maximumRaise;
	}
}
