using System.Collections.Generic;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Player;
using Wellezo.Poker.Smartfox;
using SFXTableConfiguration = Wellezo.Casino.Platform.Configuration.TableConfiguration;
using Wellezo.Poker.Unity.Table;


namespace Wellezo.Poker.Table
{
	public class PokerTableData
	{
		public PokerTableData(TableResponse sfxTable, string userZid, TableConfiguration tableConfig) 
		{
		}

		public PlayerData[] players { get; private set; }

		public List<int> seatsStillInHand { get; private set; }

		public int dealerSeatNumber { get; private set; }

		public int userSeatNumber { get; private set; }

		public int seatNumberWithAction { get; private set; }

		public Card[] holeCards { get; private set; }

		public List<Card> communityCards { get; private set; }

		public List<long> pots { get; private set; }

		public double timeElapsed { get; private set; }

		public double turnTimeout { get; private set; }

		public long callAmount { get; private set; }

		public long minimumRaiseAmount { get; private set; }

		public long maximumRaiseAmount { get; private set; }

		public UnreachableProtectInfo unreachableProtectInfo { get; private set; }

		public long smallBlind { get; private set; }

		public long bigBlind { get; private set; }
	}
}
