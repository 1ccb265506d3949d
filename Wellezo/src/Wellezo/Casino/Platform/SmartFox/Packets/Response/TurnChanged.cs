using System.Xml.Serialization;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacketAttribute]
	public class TurnChanged : StringXtResponseBase, ISmartFoxStringResponsePacket
	{		
		public const string Command = "turnChanged";

		public override string commandKey
		{
			get { return Command; }
		}

        // No defaults; it's possible to become the dealer in position -1 (no seat)
        [SPath(4)]
        public int dealerPlayerSeatNumber;
        [SPath(5)]
        public int handNumber;
    }
}
