/*
 * Rebuilds the board of a replayed hand from the packet's strings. Each card is a rank field
 * followed by its suit field: the flop at indices 4, 6 and 8, the street card at 10 and the river
 * at 12.
 */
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

		protected internal override void ParseData(string[] data)
		{
			// The flop is always a three-slot array, even when some or all of its slots are null.
			this.flop = new Card[] { ReadCard(data, FlopIndex), ReadCard(data, FlopIndex + 2), ReadCard(data, FlopIndex + 4) };
			this.street = ReadCard(data, StreetIndex);
			this.river = ReadCard(data, RiverIndex);
		}

		/// <summary>
		/// The card whose rank and suit start at index, or null where it is Undefined.
		/// </summary>
		private static Card ReadCard(string[] data, int index)
		{
			// The checks run left to right, so a rank too near the end or an empty rank returns
			// null before int.Parse runs. For example, 12 fields give a null river because 13 >=
			// 12, while a non-numeric rank still throws.
			if (index + 1 >= data.Length || data[index].Length == 0 || int.Parse(data[index]) == Undefined)
			{
				return null;
			}
			return new Card(int.Parse(data[index]), int.Parse(data[index + 1]));
		}

		public Card[] flop
		{
			get
			{
				return this._flop;
			}
			set
			{
				this._flop = value;
			}
		}
		
		public Card street
		{
			get
			{
				return this._street;
			}
			set
			{
				this._street = value;
			}
		}
		
		public Card river
		{
			get
			{
				return this._river;
			}
			set
			{
				this._river = value;
			}
		}
	}
}
