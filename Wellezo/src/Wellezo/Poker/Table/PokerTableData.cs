/*
 * Turns a SmartFox table response into read-only table data. It builds one PlayerData per player
 * entry, each given the table's call amount, and lists the seats still in the hand. The user's
 * seat is found by comparing each player's zid with the one passed in. The other values are copied
 * across, and the unreachable protect info is wrapped only when it is present.
 */
using System.Collections.Generic;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Player;
using Wellezo.Poker.Smartfox;
using Wellezo.Poker.Unity.Table;


namespace Wellezo.Poker.Table
{
	public class PokerTableData
	{
		public PokerTableData(TableResponse sfxTable, string userZid, TableConfiguration tableConfig) 
		{
			// The players array follows the response's player list index by index, not by seat
			// number.
			this.players = new PlayerData[sfxTable.players.Count];
			this.seatsStillInHand = new List<int>();
			// UserNotSeated stays when no zid matches, for example when the user only watches; if
			// two entries match, the later one wins.
			this.userSeatNumber = PokerTableModel.UserNotSeated;
			for (int i = 0; i < this.players.Length; i++)
			{
				this.players[i] = new PlayerData(sfxTable.players[i], sfxTable.callAmount);
				if (sfxTable.players[i].isInHand)
				{
					this.seatsStillInHand.Add(sfxTable.players[i].seatNumber);
				}
				if (sfxTable.players[i].zid == userZid)
				{
					this.userSeatNumber = sfxTable.players[i].seatNumber;
				}
			}
			this.dealerSeatNumber = sfxTable.dealerSeatNumber;
			this.seatNumberWithAction = sfxTable.seatNumberWithAction;
			this.holeCards = sfxTable.holeCards;
			this.communityCards = sfxTable.communityCards;
			this.pots = sfxTable.pots;
			this.timeElapsed = sfxTable.timeElapsed;
			this.turnTimeout = sfxTable.turnTimeout;
			this.callAmount = sfxTable.callAmount;
			this.minimumRaiseAmount = sfxTable.minimumRaiseAmount;
			this.maximumRaiseAmount = sfxTable.maximumRaiseAmount;
			// A null protect info stays null, which PokerTableDisconnectManager reads as an
			// ordinary reconnect.
			this.unreachableProtectInfo = sfxTable.unreachableProtectInfo != null ? new UnreachableProtectInfo(sfxTable.unreachableProtectInfo) : null;
			this.smallBlind = sfxTable.smallBlind;
			this.bigBlind = sfxTable.bigBlind;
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
