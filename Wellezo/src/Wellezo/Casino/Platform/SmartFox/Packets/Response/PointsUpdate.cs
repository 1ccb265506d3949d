/*
 * Holds a points update read from the packet's string fields: points comes from index 4 through
 * its SPath attribute, and ParseData adds the optional reason.
 */
using System.Xml.XPath;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacket]
	public class PointsUpdate : StringXtResponseBase, ISmartFoxStringResponsePacket
	{
		public const string Command = "pointsUpdate";

		public override string commandKey
		{
			get { return Command; }
		}
		
		public const int ReasonIndex = 5;
		public const int LengthWithReasonIncluded = 7;
		
		
		[SPath(4)]
		public long points;
		
		public string reason;

		protected internal override void ParseData(string[] data)
		{
			// The reason is read from index 5 only when at least 7 fields arrived; with 6 fields
			// it stays null.
			if (data.Length >= LengthWithReasonIncluded)
			{
				this.reason = data[ReasonIndex];
			}
		}
	}
}
