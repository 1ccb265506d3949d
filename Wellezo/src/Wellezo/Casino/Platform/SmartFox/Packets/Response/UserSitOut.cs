/*
 * Declares the string-format "userSitOut" response, whose seat number comes from field index 4 and
 * may equal NoSeat (-1).
 */
using System.Xml.Serialization;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacketAttribute]
	public class UserSitOut : StringXtResponseBase, ISmartFoxStringResponsePacket
	{		
		public const string Command = "userSitOut";

		public override string commandKey
		{
			get { return Command; }
		}
        public const int NoSeat = -1;

		// This can be NoSeat if it's a tournament
		[SPath(4)]
		public int seatNumber;
    }	
}
