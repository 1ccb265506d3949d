/*
 * Declares the string-format "userLost" response, which carries only the seat number parsed from
 * field index 4.
 */
using System.Xml.Serialization;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacketAttribute]
	public class UserLost : StringXtResponseBase, ISmartFoxStringResponsePacket
	{		
		public const string Command = "userLost";

		public override string commandKey
		{
			get { return Command; }
		}
		
		[SPath(4)]
		public int seatNumber;
    }	
}
