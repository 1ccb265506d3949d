/*
 * Warns about missed turns: ParseData copies missedTurns and maxMissedTurns from the data object
 * at string index 4, which is filled through its SPath attribute.
 */
using System.Xml.XPath;
using Wellezo.Casino.Platform.PacketParsing;
using Wellezo.Casino.Platform.SmartFox;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacket]
	public class TimeoutWarning : StringXtResponseBase, ISmartFoxStringResponsePacket
	{
		public const string Command = "timeoutWarning";

		public override string commandKey
		{
			get { return Command; }
		}

		[SPath(4)]
		private SmartFoxDataObject data;
		
		private int _missedTurns;
		private int _maxMissedTurns;

		protected internal override void ParseData(string[] data)
		{
			// Without the data object both counts stay 0, so a caller cannot tell a missing
			// warning from zero missed turns.
			if (this.data != null)
			{
				this.missedTurns = this.data.GetInt("missedTurns");
				this.maxMissedTurns = this.data.GetInt("maxMissedTurns");
			}
		}

		public int missedTurns
		{
			get
			{
				return this._missedTurns;
			}
			set
			{
				this._missedTurns = value;
			}
		}
		
		public int maxMissedTurns
		{
			get
			{
				return this._maxMissedTurns;
			}
			set
			{
				this._maxMissedTurns = value;
			}
		}
	}
}
