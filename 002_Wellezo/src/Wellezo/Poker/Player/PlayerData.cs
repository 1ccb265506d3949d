using System;
using System.Collections.Generic;
using Wellezo.Casino.Platform;
using Wellezo.Poker.Player;
using Wellezo.Poker.Preloading;
using Wellezo.Poker.Rewards;
using Wellezo.Poker.Table;
using Wellezo.Casino.Platform.SmartFox;
using Packets = Wellezo.Casino.Platform.SmartFox.Packets;

namespace Wellezo.Poker.Player
{
	public class PlayerData : IDisposable
	{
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

		private long m_tableStackAfterLastBet = 0;

		private long m_bankroll = 0;

		private long m_lastPotWon = 0;

		private BetAction m_lastBetActionTakenThisRound = BetAction.None;

		private long m_lastBetActionAmount = 0;

		private int m_achievementRank = 0;

		private int m_socialNetworkId = (int)SocialNetworkType.None;

		private long m_blindPosted = 0;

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

		public const string CheckAction = "check";
		public const string CallAction = "call";
		public const string RaiseAction = "raise";
		public const string FoldAction = "fold";
		public const string BlindPostedAction = "postedBlind";
		private static Dictionary<string, int> SocialNetworks;

		
		public PlayerData(Packets.Response.SitStructure.SeatedPlayer sfxPlayer)
		{
		}

		public PlayerData(Packets.Response.SitJoined sfxPlayer)
		{
		}

		public PlayerData(Packets.Response.TableResponse.Player sfxPlayer, long callAmount)
		{
		}

		#region Player Info properties

		public int seatNumber
		{
			get { return m_seat; }
			private set { }
		}
		public string name
		{
			get { return m_name; }
			private set { }
		}
		public int chatId
		{
			get { return m_chatId; }
			private set { }
		}
		public string zid
		{
			get { return m_zid; }
			private set { }
		}

		public long tableStack
		{
			get { return m_tableStack; }
			private set { }
		}

		public long tableStackAtStartOfHand
		{
			get { return m_tableStackAtStartOfHand; }
			private set { }
		}

		public long tableStackAtLastRaise
		{
			get { return m_tableStackAtLastRaise; }
			private set { }
		}

		public long tableStackAfterLastBet
		{
			get { return m_tableStackAfterLastBet; }
			private set { }
		}
		public long bankroll
		{
			get { return m_bankroll; }
			private set { }
		}

		public long lastPotWon
		{
			get { return m_lastPotWon; }
			private set { }
		}

		public BetAction lastBetActionTakenThisRound
		{
			get { return m_lastBetActionTakenThisRound; }
			private set { }
		}
		public long lastBetActionAmount
		{
			get { return m_lastBetActionAmount; }
			private set { }
		}
		public string pictureUrl
		{
			set { }
		}

		public string largePictureUrl
		{
			set { }
		}

		public int achievementRank
		{
			get { return m_achievementRank; }
			private set { }
		}

		public int socialNetworkId
		{
			get { return m_socialNetworkId; }
			private set { }
		}

		public long blindPosted
		{
			get { return m_blindPosted; }
			private set { }
		}

		public long lastBetAmount
		{
			set { }
		}

		public long currentBet
		{
			get { return m_currentBet; }
			private set { }
		}

		public int rank
		{
			get { return m_rank; }
			private set { }
		}

		public int level
		{
			get { return m_level; }
			private set { }
		}

		public int xp
		{
			get { return m_xp; }
			private set { }
		}

		public int giftId
		{
			get { return m_giftId; }
			private set { }
		}

		public bool handStrengthMeterIsEnabled
		{
			get { return m_handStrengthMeterIsEnabled; }
			private set { }
		}
		#endregion

		public void Dispose()
		{
		}

		private void AddListeners()
		{
		}

		private void UpdateTableStack(PlayerData player, long stack, long bankroll)
		{
		}

		private void OnBlind(PlayerData player, long amount, long stack)
		{
		}

		private void OnCheck(PlayerData player)
		{
		}

		private void OnFold(PlayerData player)
		{
		}

		private void OnRaise(PlayerData player, long amount, long stack)
		{
		}

		private void OnCall(PlayerData player, long amount)
		{
		}

		private void OnPotCollected(long[] pots, long totalPot)
		{
		}

		private void OnHandWon(List<PokerWinner> winners)
		{
		}

		private void OnPlayerWonByDefault(PlayerData player, long newTableStack, HashSet<int> potIds)
		{
		}

		private void OnPlayerUnderUnreachableProtect(PlayerData player, Packets.Response.UserUnderUnreachableProtect.Reason reason)
		{
		}

		private void PostBlind(long amount, long stack)
		{
		}

		private void RaiseBet(long amount, long stack)
		{
		}

		private void ResetBet()
		{
		}

		private void Reset()
		{
		}
	}
}
