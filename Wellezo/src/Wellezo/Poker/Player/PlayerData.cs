/*
 * Tracks one seated player's chips, bets and last action for the current betting round and hand.
 * Each instance is built from one of three server packets and then kept current by static
 * TableState events. Every constructor calls AddListeners, so each instance must be disposed to
 * unsubscribe, since the static events otherwise keep it referenced and updating. Most handlers
 * ignore events for other players by comparing the PlayerData reference with this, but pot
 * collection and a new hand act on every instance. RaiseBet, ResetBet and Reset hold the
 * bookkeeping the handlers share.
 */
using System;
using System.Collections.Generic;
using Wellezo.Casino.Platform;
using Wellezo.Poker.Player;
using Wellezo.Poker.Table.State;
using Wellezo.Poker.Table;
using Wellezo.Casino.Platform.SmartFox;
using Packets = Wellezo.Casino.Platform.SmartFox.Packets;

namespace Wellezo.Poker.Player
{
	public class PlayerData : IDisposable
	{
		/// <summary>
		/// Marks a player with no chat id; only the SitJoined constructor sets a real one.
		/// </summary>
		public const int NoChatId = -1;
		private string mPictureUrl;
		private string mLargePictureUrl;

		/// <summary>
		/// Checks if is under unreachable protect.
		/// </summary>
		public bool isUnderUnreachableProtect = false;

		/// <summary>
		/// The first hole card which is null if there is no showdown or the player mucked.
		/// </summary>
		public Card firstHoleCard;

		/// <summary>
		/// The second hole card which is null if there is no showdown or the player mucked.
		/// </summary>
		public Card secondHoleCard;

		private int m_seat = 0;

		private string m_name = "";

		private int m_chatId = NoChatId;

		private string m_zid = "";

		private long m_tableStack = 0;

		private long m_tableStackAtStartOfHand = 0;

		/// <summary>
		/// The stack when the player last placed a bet or raise this round.
		/// Useful for figuring out if the player has a proper stack to re-raise.
		/// </summary>
		private long m_tableStackAtLastRaise = 0;

		/// <summary>
		/// Holds the stack left after the latest blind, raise or call, as set by PostBlind and
		/// RaiseBet.
		/// </summary>
		private long m_tableStackAfterLastBet = 0;

		private long m_bankroll = 0;

		private long m_lastPotWon = 0;

		private BetAction m_lastBetActionTakenThisRound = BetAction.None;

		/// <summary>
		/// Holds the chips added by the latest action alone; it is 0 after a check or fold.
		/// </summary>
		private long m_lastBetActionAmount = 0;

		private int m_achievementRank = 0;

		private int m_socialNetworkId = (int)SocialNetworkType.None;

		private long m_blindPosted = 0;

		/// <summary>
		/// Holds the player's total bet this round after the latest blind, raise or call. Unlike
		/// most fields it also has a public setter.
		/// </summary>
		private long m_lastBetAmount = 0;

		private long m_currentBet = 0;

		private int m_rank = 0;

		private int m_level = 0;

		private int m_xp = 0;

		private int m_giftId = 0;

		private bool m_handStrengthMeterIsEnabled = false;

		public enum BetAction
		{
			None,
			Check,
			Call,
			Raise,
			Fold,
			SmallBlindPosted,
			BigBlindPosted
		}

		/// <summary>
		/// These strings are matched against the table packet's betAction in the third constructor,
		/// which has no case for "postedBlind".
		/// </summary>
		public const string CheckAction = "check";
		public const string CallAction = "call";
		public const string RaiseAction = "raise";
		public const string FoldAction = "fold";
		public const string BlindPostedAction = "postedBlind";
		private static Dictionary<string, int> SocialNetworks;

		
		/// <summary>
		/// Builds the player from a seated-player packet, which leaves bankroll, chat id, level, xp
		/// and gift id at their defaults.
		/// </summary>
		public PlayerData(Packets.Response.SitStructure.SeatedPlayer sfxPlayer)
		{
			this.seatNumber = sfxPlayer.seatNumber;
			this.name = sfxPlayer.fullName;
			this.zid = sfxPlayer.zid;
			this.tableStack = sfxPlayer.chipCount;
			this.tableStackAtStartOfHand = sfxPlayer.chipCount;
			this.pictureUrl = sfxPlayer.pictureUrl;
			this.largePictureUrl = sfxPlayer.largePictureUrl;
			this.achievementRank = sfxPlayer.achievementRank;
			this.socialNetworkId = sfxPlayer.socialNetworkId;
			this.currentBet = sfxPlayer.currentBet;
			this.rank = sfxPlayer.rank;
			this.AddListeners();
		}

		/// <summary>
		/// Builds the player from a sit-joined packet: both the table stack and the start-of-hand
		/// stack are the buy-in, and the current bet stays 0.
		/// </summary>
		public PlayerData(Packets.Response.SitJoined sfxPlayer)
		{
			this.seatNumber = sfxPlayer.seat;
			this.name = sfxPlayer.name;
			this.chatId = sfxPlayer.userChatId;
			this.zid = sfxPlayer.zid;
			this.tableStack = sfxPlayer.buyin;
			this.tableStackAtStartOfHand = sfxPlayer.buyin;
			this.bankroll = sfxPlayer.totalChips;
			this.pictureUrl = sfxPlayer.pictureUrl;
			this.largePictureUrl = sfxPlayer.largePictureUrl;
			this.achievementRank = sfxPlayer.achievementRank;
			this.socialNetworkId = sfxPlayer.snid;
			this.rank = sfxPlayer.rank;
			this.giftId = sfxPlayer.giftId;
			this.level = sfxPlayer.playLevel;
			this.AddListeners();
		}

		/// <summary>
		/// Builds the player from a table snapshot taken mid-hand, which leaves name empty.
		/// </summary>
		public PlayerData(Packets.Response.TableResponse.Player sfxPlayer, long callAmount)
		{
			this.seatNumber = sfxPlayer.seatNumber;
			this.zid = sfxPlayer.zid;
			this.tableStack = sfxPlayer.tableStack;
			// The chips already bet this round are added back. For example, a stack of 800 with a
			// current bet of 200 gives 1000 at the start of the hand.
			this.tableStackAtStartOfHand = sfxPlayer.tableStack + sfxPlayer.currentBet;
			this.tableStackAfterLastBet = sfxPlayer.tableStack;
			this.bankroll = sfxPlayer.bankroll;
			this.pictureUrl = sfxPlayer.pictureUrl;
			this.largePictureUrl = sfxPlayer.largePictureUrl;
			this.achievementRank = sfxPlayer.achievementRank;
			this.socialNetworkId = sfxPlayer.socialNetworkId;
			this.giftId = sfxPlayer.giftId;
			this.currentBet = sfxPlayer.currentBet;
			this.level = sfxPlayer.level;
			this.xp = sfxPlayer.xp;
			this.rank = sfxPlayer.rank;
			this.IsInHand = sfxPlayer.isInHand;
			// Any other string, "postedBlind" included, leaves the action at None.
			switch (sfxPlayer.betAction)
			{
				case CheckAction:
					this.lastBetActionTakenThisRound = BetAction.Check;
					break;
				case CallAction:
					this.lastBetActionTakenThisRound = BetAction.Call;
					break;
				case RaiseAction:
					this.lastBetActionTakenThisRound = BetAction.Raise;
					break;
				case FoldAction:
					this.lastBetActionTakenThisRound = BetAction.Fold;
					break;
			}
			this.AddListeners();
		}

		#region Player Info properties

		/// <summary>
		/// Most setters are private, so only the constructors and event handlers change a player's
		/// state; name, lastBetAmount and the picture URLs are the exceptions.
		/// </summary>
		public int seatNumber
		{
			get { return m_seat; }
			private set { m_seat = value; }
		}
		public string name
		{
			get { return m_name; }
			internal set { m_name = value; }
		}
		public int chatId
		{
			get { return m_chatId; }
			private set { m_chatId = value; }
		}
		public string zid
		{
			get { return m_zid; }
			private set { m_zid = value; }
		}

		public long tableStack
		{
			get { return m_tableStack; }
			private set { m_tableStack = value; }
		}

		public long tableStackAtStartOfHand
		{
			get { return m_tableStackAtStartOfHand; }
			private set { m_tableStackAtStartOfHand = value; }
		}

		public long tableStackAtLastRaise
		{
			get { return m_tableStackAtLastRaise; }
			private set { m_tableStackAtLastRaise = value; }
		}

		public long tableStackAfterLastBet
		{
			get { return m_tableStackAfterLastBet; }
			private set { m_tableStackAfterLastBet = value; }
		}
		public long bankroll
		{
			get { return m_bankroll; }
			private set { m_bankroll = value; }
		}

		public long lastPotWon
		{
			get { return m_lastPotWon; }
			private set { m_lastPotWon = value; }
		}

		public BetAction lastBetActionTakenThisRound
		{
			get { return m_lastBetActionTakenThisRound; }
			private set { m_lastBetActionTakenThisRound = value; }
		}
		public long lastBetActionAmount
		{
			get { return m_lastBetActionAmount; }
			private set { m_lastBetActionAmount = value; }
		}
		public string pictureUrl
		{
			get { return mPictureUrl; }
			set { mPictureUrl = value; }
		}

		public string largePictureUrl
		{
			get { return mLargePictureUrl; }
			set { mLargePictureUrl = value; }
		}

		public int achievementRank
		{
			get { return m_achievementRank; }
			private set { m_achievementRank = value; }
		}

		public int socialNetworkId
		{
			get { return m_socialNetworkId; }
			private set { m_socialNetworkId = value; }
		}

		public long blindPosted
		{
			get { return m_blindPosted; }
			private set { m_blindPosted = value; }
		}

		public long lastBetAmount
		{
			get { return m_lastBetAmount; }
			set { m_lastBetAmount = value; }
		}

		/// <summary>
		/// Dealt into the current hand and not folded.
		/// </summary>
		public bool IsInHand { get; private set; }

		public long currentBet
		{
			get { return m_currentBet; }
			private set { m_currentBet = value; }
		}

		public int rank
		{
			get { return m_rank; }
			private set { m_rank = value; }
		}

		public int level
		{
			get { return m_level; }
			private set { m_level = value; }
		}

		public int xp
		{
			get { return m_xp; }
			private set { m_xp = value; }
		}

		public int giftId
		{
			get { return m_giftId; }
			private set { m_giftId = value; }
		}

		public bool handStrengthMeterIsEnabled
		{
			get { return m_handStrengthMeterIsEnabled; }
			private set { m_handStrengthMeterIsEnabled = value; }
		}
		#endregion

		/// <summary>
		/// Removes exactly the eleven handlers that AddListeners adds, one for one.
		/// </summary>
		public void Dispose()
		{
			TableState.PlayerChipsUpdated -= this.UpdateTableStack;
			TableState.BlindPosted -= this.OnBlind;
			TableState.PlayerChecked -= this.OnCheck;
			TableState.PlayerFolded -= this.OnFold;
			TableState.PlayerRaised -= this.OnRaise;
			TableState.PlayerCalled -= this.OnCall;
			TableState.PotsUpdated -= this.OnPotCollected;
			TableState.HandWon -= this.OnHandWon;
			TableState.PlayerWonByDefault -= this.OnPlayerWonByDefault;
			TableState.PlayerUnderUnreachableProtect -= this.OnPlayerUnderUnreachableProtect;
			TableState.NewHandDealt -= this.OnNewHandDealt;
		}

		private void AddListeners()
		{
			TableState.PlayerChipsUpdated += this.UpdateTableStack;
			TableState.BlindPosted += this.OnBlind;
			TableState.PlayerChecked += this.OnCheck;
			TableState.PlayerFolded += this.OnFold;
			TableState.PlayerRaised += this.OnRaise;
			TableState.PlayerCalled += this.OnCall;
			TableState.PotsUpdated += this.OnPotCollected;
			TableState.HandWon += this.OnHandWon;
			TableState.PlayerWonByDefault += this.OnPlayerWonByDefault;
			TableState.PlayerUnderUnreachableProtect += this.OnPlayerUnderUnreachableProtect;
			TableState.NewHandDealt += this.OnNewHandDealt;
		}

		/// <summary>
		/// A bankroll of 0 or less doesn't overwrite the stored one. For example, (stack 500,
		/// bankroll 0) updates only the table stack.
		/// </summary>
		private void UpdateTableStack(PlayerData player, long stack, long bankroll)
		{
			if (player != this)
			{
				return;
			}
			this.tableStack = stack;
			if (bankroll > 0)
			{
				this.bankroll = bankroll;
			}
		}

		private void OnBlind(PlayerData player, long amount, long stack)
		{
			if (player == this)
			{
				this.PostBlind(amount, stack);
			}
		}

		private void OnCheck(PlayerData player)
		{
			if (player == this)
			{
				// A check adds no chips, so the amount is 0 and the current bet stays as it was.
				this.lastBetActionTakenThisRound = BetAction.Check;
				this.lastBetActionAmount = 0;
			}
		}

		private void OnFold(PlayerData player)
		{
			if (player == this)
			{
				this.lastBetActionTakenThisRound = BetAction.Fold;
				this.lastBetActionAmount = 0;
				// A fold takes the player out of the hand until the next deal.
				this.IsInHand = false;
			}
		}

		private void OnRaise(PlayerData player, long amount, long stack)
		{
			if (player == this)
			{
				// The stack is read before RaiseBet lowers it. For example, with 1000 in front and
				// a raise to 300 from a current bet of 0, this keeps 1000 and RaiseBet sets
				// lastBetActionAmount to 300.
				this.tableStackAtLastRaise = this.tableStack;
				this.RaiseBet(amount, stack);
				this.lastBetActionTakenThisRound = BetAction.Raise;
			}
		}

		/// <summary>
		/// amount is what the call put in.
		/// </summary>
		private void OnCall(PlayerData player, long amount)
		{
			if (player == this)
			{
				// The call is put into RaiseBet's total-bet form. For example, current bet 20,
				// stack 980 and a call of 40 give RaiseBet(60, 940), so lastBetActionAmount
				// becomes 40.
				this.RaiseBet(this.currentBet + amount, this.tableStack - amount);
				this.lastBetActionTakenThisRound = BetAction.Call;
				this.lastBetActionAmount = amount;
			}
		}

		/// <summary>
		/// The bets of the round went into the pots.
		/// </summary>
		private void OnPotCollected(long[] pots, long totalPot)
		{
			// This runs for every instance, not only the one whose bet was taken.
			this.ResetBet();
		}

		private void OnHandWon(List<PokerWinner> winners)
		{
			foreach (PokerWinner winner in winners)
			{
				if (winner.seatNumber == this.seatNumber)
				{
					// The winnings are measured before the stack is overwritten, so 400 going to
					// 1600 gives 1200. If the seat appears in more than one winner entry, each
					// later entry measures from the stack the earlier one set.
					this.lastPotWon = winner.newTableStack - this.tableStack;
					this.tableStack = winner.newTableStack;
					// A missing or short card list leaves the card null.
					this.firstHoleCard = winner.holeCards != null && winner.holeCards.Count > 0 ? winner.holeCards[0] : null;
					this.secondHoleCard = winner.holeCards != null && winner.holeCards.Count > 1 ? winner.holeCards[1] : null;
				}
			}
		}

		private void OnPlayerWonByDefault(PlayerData player, long newTableStack, HashSet<int> potIds)
		{
			if (player == this)
			{
				this.lastPotWon = newTableStack - this.tableStack;
				this.tableStack = newTableStack;
			}
		}

		private void OnPlayerUnderUnreachableProtect(PlayerData player, Packets.Response.UserUnderUnreachableProtect.Reason reason)
		{
			if (player == this)
			{
				// Nothing in this class sets the flag back to false.
				this.isUnderUnreachableProtect = true;
			}
		}

		private void OnNewHandDealt(List<int> seatsInHand, int smallBlindSeatNumber)
		{
			// Reset runs first so the start-of-hand stack includes the previous hand's winnings;
			// then membership comes from the dealt seats, for every instance.
			this.Reset();
			this.IsInHand = seatsInHand.Contains(this.seatNumber);
		}

		private void PostBlind(long amount, long stack)
		{
			// The blind counts as this round's bet, so a later call or raise measures from it;
			// lastBetActionAmount is left unchanged.
			this.blindPosted = amount;
			this.currentBet = amount;
			this.tableStack = stack;
			this.tableStackAfterLastBet = stack;
			this.lastBetAmount = amount;
		}

		/// <summary>
		/// amount is the player's whole bet this round, stack what is left in front of him.
		/// </summary>
		private void RaiseBet(long amount, long stack)
		{
			// The chips this action added are the new total minus the previous total.
			this.lastBetActionAmount = amount - this.currentBet;
			this.lastBetAmount = amount;
			this.currentBet = amount;
			this.tableStack = stack;
			this.tableStackAfterLastBet = stack;
		}

		private void ResetBet()
		{
			this.currentBet = 0;
			this.lastBetAmount = 0;
			this.lastBetActionAmount = 0;
			this.lastBetActionTakenThisRound = BetAction.None;
			// At the start of each round the last-raise stack becomes the current stack.
			this.tableStackAtLastRaise = this.tableStack;
		}

		private void Reset()
		{
			this.ResetBet();
			this.blindPosted = 0;
			this.lastPotWon = 0;
			// The stack is captured here, after the previous hand's winnings were applied.
			this.tableStackAtStartOfHand = this.tableStack;
			this.firstHoleCard = null;
			this.secondHoleCard = null;
		}
	}
}
