using System.Collections.Generic;
using Wellezo.Casino.Platform.PacketParsing;
using Wellezo.Casino.Platform.SmartFox;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacket]
	public class TableResponse : StringXtResponseBase, ISmartFoxStringResponsePacket
	{
		public const string Command = "tableState";

		public override string commandKey
		{
			get { return Command; }
		}

		public const int HoleCardCount = 2;
		
		private const int NoSeat = -1;
		
		[SPath(4)]
		private SmartFoxDataObject data;
		
		private List<TableResponse.Player> _players;
		private List<long> _pots;
		private int _dealerSeatNumber;
		private int _seatNumberWithAction;
		private double _timeElapsed;
		private double _turnTimeout;
		private Card[] _holeCards;
		private List<Card> _communityCards;
		private long _bigBlind;
		private long _smallBlind;
		private bool _inProgress;
		private long _callAmount;
		private long _minimumRaiseAmount;
		private long _maximumRaiseAmount;
		private UnreachableProtectInfo _unreachableProtectInfo;

		public class Player
		{
			public int seatNumber;
			public string zid;
			public long tableStack;
			public long bankroll;
			public string pictureUrl;
			public string largePictureUrl;
			public int achievementRank;
			public int socialNetworkId;
			public int giftId;
			public long currentBet;
			public string betAction;
			public int level;
			public int xp;
			public int rank;
			public bool isInHand;
		}
		
		public List<TableResponse.Player> players
		{
			get
			{
				return this._players;
			}
			set
			{
				this._players = value;
			}
		}
		public List<long> pots
		{
			get
			{
				return this._pots;
			}
			set
			{
				this._pots = value;
			}
		}
		public int dealerSeatNumber
		{
			get
			{
				return this._dealerSeatNumber;
			}
			set
			{
				this._dealerSeatNumber = value;
			}
		}
		public int seatNumberWithAction
		{
			get
			{
				return this._seatNumberWithAction;
			}
			set
			{
				this._seatNumberWithAction = value;
			}
		}
		public double timeElapsed
		{
			get
			{
				return this._timeElapsed;
			}
			set
			{
				this._timeElapsed = value;
			}
		}
		public double turnTimeout
		{
			get
			{
				return this._turnTimeout;
			}
			set
			{
				this._turnTimeout = value;
			}
		}
		public Card[] holeCards
		{
			get
			{
				return this._holeCards;
			}
			set
			{
				this._holeCards = value;
			}
		}
		public List<Card> communityCards
		{
			get
			{
				return this._communityCards;
			}
			set
			{
				this._communityCards = value;
			}
		}
		public long bigBlind
		{
			get
			{
				return this._bigBlind;
			}
			set
			{
				this._bigBlind = value;
			}
		}
		public long smallBlind
		{
			get
			{
				return this._smallBlind;
			}
			set
			{
				this._smallBlind = value;
			}
		}
		
		public bool inProgress
		{
			get
			{
				return this._inProgress;
			}
			set
			{
				this._inProgress = value;
			}
		}
		public long callAmount
		{
			get
			{
				return this._callAmount;
			}
			set
			{
				this._callAmount = value;
			}
		}
		public long minimumRaiseAmount
		{
			get
			{
				return this._minimumRaiseAmount;
			}
			set
			{
				this._minimumRaiseAmount = value;
			}
		}
		public long maximumRaiseAmount
		{
			get
			{
				return this._maximumRaiseAmount;
			}
			set
			{
				this._maximumRaiseAmount = value;
			}
		}
		
		public UnreachableProtectInfo unreachableProtectInfo
		{
			get
			{
				return this._unreachableProtectInfo;
			}
			set
			{
				this._unreachableProtectInfo = value;
			}
		}
		
		private void ParsePlayers()
		{
		}

		private void ParsePots()
		{
		}

		private void ParseHoles()
		{
		}

		private void ParseCommunityCards()
		{
		}

		private void ParseTurn()
		{
		}

		private void ParseRaiseOption()
		{
		}

		private void ParseUnreachableProtect()
		{
		}

		public class UnreachableProtectInfo
		{
			public bool handCompleted;
			public int usedUnreachableProtects;
			public int maxUnreachableProtects;
			public long chipDelta;
		}
	}
}
