using System.Xml.Serialization;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacketAttribute]
	public class TournamentOver : StringXtResponseBase, ISmartFoxStringResponsePacket
	{		
		public const string Command = "tover";

		public override string commandKey
		{
			get { return Command; }
		}

		private const string NoChipsWon = "nothing.";

		// This is just used to indicate that the chips won variable was not set.
		private const long ChipsWonNotSet = -1;

		[SPath(4)]
		public int playersLeftInRoom;
		[SPath(5)]
		public string chipsWonAsString;
		[SPath(6)]
		public long? experienceEarned;

		private long internalChipsWon = ChipsWonNotSet;

		/// <summary>The chips won: none when the server says "nothing.".</summary>
		public long chipsWon
		{
			get
			{
				if (this.internalChipsWon == ChipsWonNotSet && !long.TryParse(this.chipsWonAsString, out this.internalChipsWon))
				{
					this.internalChipsWon = 0;
				}
				return this.internalChipsWon;
			}
		}
	}
}
