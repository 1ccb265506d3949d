/*
 * Rebuilds a full table snapshot from the single data object at string index 4. ParseData runs a
 * fixed series of helpers, each reading its keys from that shared object. They fill players, pots,
 * hole and community cards, dealer and acting seat with timing, raise limits, the optional
 * unreachable-protect block, then the blinds and whether a hand is in progress. Player and
 * UnreachableProtectInfo are filled by reflection, which matches data keys to their public field
 * names.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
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

		/// <summary>
		/// holeCards is always an array of exactly this length.
		/// </summary>
		public const int HoleCardCount = 2;
		
		/// <summary>
		/// Marks an absent dealer or acting seat.
		/// </summary>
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

		/// <summary>
		/// FillByName fills each public field here from the entry key of the same name, so renaming
		/// a field cuts its mapping; fields with no key keep their defaults.
		/// </summary>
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
		
		/// <summary>
		/// The table comes as one data object whose entries are named as the members they fill;
		/// cards are objects of rank and suit.
		/// </summary>
		protected internal override void ParseData(string[] data)
		{
			if (this.data == null)
			{
				// With no data object every property stays at its default, so players, pots and
				// both card collections are null rather than empty.
				return;
			}
			this.ParsePlayers();
			this.ParsePots();
			this.ParseHoles();
			this.ParseCommunityCards();
			this.ParseTurn();
			this.ParseRaiseOption();
			this.ParseUnreachableProtect();
			this.bigBlind = this.data.GetLong("bigBlind");
			this.smallBlind = this.data.GetLong("smallBlind");
			this.inProgress = this.data.GetBool("inProgress");
		}

		private SmartFoxDataList GetList(string key)
		{
			object value;
			// A missing key or a non-list value yields an empty list, so the loops below run zero
			// times instead of failing.
			return this.data.Children.TryGetValue(key, out value) && value is SmartFoxDataList ? (SmartFoxDataList)value : new SmartFoxDataList();
		}

		private static Card ReadCard(SmartFoxDataObject card)
		{
			// A card entry is an object whose "rank" and "suit" keys are read as ints.
			return new Card(card.GetInt("rank"), card.GetInt("suit"));
		}

		private static void FillByName(object target, SmartFoxDataObject source)
		{
			foreach (FieldInfo field in target.GetType().GetFields())
			{
				object value;
				// A missing key or a null value leaves the field at its default.
				if (source.Children.TryGetValue(field.Name, out value) && value != null)
				{
					// bool fields go through ToBool; every other type goes through
					// Convert.ChangeType with the invariant culture, so the text "1500" for
					// tableStack becomes 1500L on any locale. A value that cannot convert throws
					// and ends the whole parse.
					field.SetValue(target, field.FieldType == typeof(bool) ? SmartFoxDataObject.ToBool(value) : Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
				}
			}
		}

		private void ParsePlayers()
		{
			List<TableResponse.Player> players = new List<TableResponse.Player>();
			// Each list entry becomes one Player, in list order.
			foreach (SmartFoxDataObject entry in this.GetList("players"))
			{
				TableResponse.Player player = new TableResponse.Player();
				FillByName(player, entry);
				players.Add(player);
			}
			this.players = players;
		}

		private void ParsePots()
		{
			List<long> pots = new List<long>();
			foreach (SmartFoxDataObject pot in this.GetList("pots"))
			{
				// Each pot's Value is converted with the invariant culture; a pot that cannot
				// convert throws.
				pots.Add(Convert.ToInt64(pot.Value, CultureInfo.InvariantCulture));
			}
			this.pots = pots;
		}

		private void ParseHoles()
		{
			Card[] holes = new Card[HoleCardCount];
			int i = 0;
			foreach (SmartFoxDataObject card in this.GetList("holeCards"))
			{
				// Only the first two cards are kept: with one card the second slot stays null, and
				// with none both slots are null.
				if (i < HoleCardCount)
				{
					holes[i++] = ReadCard(card);
				}
			}
			this.holeCards = holes;
		}

		private void ParseCommunityCards()
		{
			List<Card> cards = new List<Card>();
			foreach (SmartFoxDataObject card in this.GetList("communityCards"))
			{
				// No cap applies here; every listed community card is kept, in order.
				cards.Add(ReadCard(card));
			}
			this.communityCards = cards;
		}

		private void ParseTurn()
		{
			// A missing key gives NoSeat, -1, so callers can tell "no seat" apart from seat 0.
			this.dealerSeatNumber = this.data.Children.ContainsKey("dealerSeatNumber") ? this.data.GetInt("dealerSeatNumber") : NoSeat;
			this.seatNumberWithAction = this.data.Children.ContainsKey("seatNumberWithAction") ? this.data.GetInt("seatNumberWithAction") : NoSeat;
			// A missing timing value gives 0; a present one is converted to double with the
			// invariant culture.
			this.timeElapsed = this.data.Children.ContainsKey("timeElapsed") ? Convert.ToDouble(this.data.Children["timeElapsed"], CultureInfo.InvariantCulture) : 0;
			this.turnTimeout = this.data.Children.ContainsKey("turnTimeout") ? Convert.ToDouble(this.data.Children["turnTimeout"], CultureInfo.InvariantCulture) : 0;
		}

		private void ParseRaiseOption()
		{
			// Read directly with GetLong, without the ContainsKey test used for the seats.
			this.callAmount = this.data.GetLong("callAmount");
			this.minimumRaiseAmount = this.data.GetLong("minimumRaiseAmount");
			this.maximumRaiseAmount = this.data.GetLong("maximumRaiseAmount");
		}

		private void ParseUnreachableProtect()
		{
			SmartFoxDataObject info = this.data.GetClass("unreachableProtectInfo");
			// When the block is absent the property keeps its earlier value, which is null on a
			// freshly parsed packet.
			if (info != null)
			{
				TableResponse.UnreachableProtectInfo protect = new TableResponse.UnreachableProtectInfo();
				FillByName(protect, info);
				this.unreachableProtectInfo = protect;
			}
		}

		/// <summary>
		/// Filled by FillByName like Player: handCompleted goes through ToBool and the other fields
		/// through Convert.ChangeType.
		/// </summary>
		public class UnreachableProtectInfo
		{
			public bool handCompleted;
			public int usedUnreachableProtects;
			public int maxUnreachableProtects;
			public long chipDelta;
		}
	}
}
