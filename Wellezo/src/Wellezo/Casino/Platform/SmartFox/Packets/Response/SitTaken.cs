/*
 * Reports that a seat was taken, carrying only the seat number read from string index 4 through
 * its SPath attribute.
 */
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacket]
	public class SitTaken : StringXtResponseBase, ISmartFoxStringResponsePacket 
	{
		public const string Command = "sitTaken";

		public override string commandKey
		{
			get { return Command; }
		}
		
		[SPath(4)]
		public int seatNumber;
	}
}
