/*
 * Reads the dealerTipped string packet. The message element at SPath position 4 is parsed into a
 * data object. Each property looks up one named child and falls back to its Default constant when
 * that child is absent.
 */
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
		/// <summary>
		/// seatNumber returns this when the data object has no seatNumber child.
		/// </summary>
		public const int DefaultSeatNumber = -1;			
		
		[SPath(4)]
		private SmartFoxDataObject data;

		/// <summary>The tipper's seat, the tip, and the chips the tipper has left.</summary>
		public int seatNumber
		{
			get { return this.data.Children.ContainsKey("seatNumber") ? this.data.GetInt("seatNumber") : DefaultSeatNumber; }
		}

		public long amount
		{
			get { return this.data.Children.ContainsKey("amount") ? this.data.GetLong("amount") : DefaultAmount; }
		}

		public long fromChips
		{
			get { return this.data.Children.ContainsKey("fromChips") ? this.data.GetLong("fromChips") : DefaultFromChips; }
		}
	}
}
