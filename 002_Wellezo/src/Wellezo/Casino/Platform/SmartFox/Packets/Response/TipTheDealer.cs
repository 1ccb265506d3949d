using System.Xml.Serialization;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacketAttribute]
	public class TipTheDealer : StringXtResponseBase, ISmartFoxStringResponsePacket
	{		
		public const string Command = "dealerTipped";

		public override string commandKey
		{
			get { return Command; }
		}

		public const int DefaultAmount = 0;
		public const long DefaultFromChips = 0;
		public const int DefaultSeatNumber = -1;			
		
		[SPath(4)]
		private SmartFoxDataObject data;
	}
}
