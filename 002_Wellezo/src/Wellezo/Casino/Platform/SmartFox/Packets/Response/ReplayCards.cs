using System.Xml.XPath;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacket]
	public class ReplayCards : StringXtResponseBase, ISmartFoxStringResponsePacket
	{
		public const string Command = "replayCards";

		public override string commandKey
		{
			get { return Command; }
		}
		
		private const int FlopIndex = 4;
		private const int StreetIndex = 10;
		private const int RiverIndex = 12;
		
		public const int Undefined = -1;
		
		private Card[] _flop;
		private Card _street;
		private Card _river;

		public Card[] flop
		{
			set
			{
				this._flop = value;
			}
		}
		
		public Card street
		{
			set
			{
				this._street = value;
			}
		}
		
		public Card river
		{
			set
			{
				this._river = value;
			}
		}
	}
}
