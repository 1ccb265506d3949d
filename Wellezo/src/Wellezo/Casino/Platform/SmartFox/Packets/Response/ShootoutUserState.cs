/*
 * Holds the player's shootout standing from two sources. ParseData copies round, playing, wins and
 * buyIn from the data object at string index 4. ReadStanding copies a standing dictionary into
 * Rank, Score, TriesLeft, TournamentSize and GlobalRank. Both write currentRound and
 * isCurrentlyPlaying, so whichever runs last decides Round and PlayingNow, while ErrorCode reports
 * only whether the data object arrived.
 */
using System;
using System.Xml.XPath;
using Wellezo.Casino.Platform.PacketParsing;
using Wellezo.Casino.Platform.SmartFox;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacket]
	public class ShootoutUserState : StringXtResponseBase, ISmartFoxStringResponsePacket
	{
		public const string Command = "userShootoutState";

		public override string commandKey
		{
			get { return Command; }
		}
		
		/// <summary>
		/// Filled through its SPath attribute; both ParseData and ErrorCode test it for null.
		/// </summary>
		[SPath(4)]
		public SmartFoxDataObject stateData;
		
		private int _currentRound;
		private bool _isCurrentlyPlaying;
		private int _totalWinCount;
		private DateTime _lastPlayedTime;
		private long _currentUserBuyIn;
		private int[] _skippedRounds;

		public int currentRound
		{
			get
			{
				return this._currentRound;
			}
			set
			{
				this._currentRound = value;
			}
		}
		
		public bool isCurrentlyPlaying
		{
			get
			{
				return this._isCurrentlyPlaying;
			}
			set
			{
				this._isCurrentlyPlaying = value;
			}
		}
		
		public int totalWinCount
		{
			get
			{
				return this._totalWinCount;
			}
			set
			{
				this._totalWinCount = value;
			}
		}
		
		public DateTime lastPlayedTime
		{
			get
			{
				return this._lastPlayedTime;
			}
			set
			{
				this._lastPlayedTime = value;
			}
		}
		
		public long currentUserBuyIn
		{
			get
			{
				return this._currentUserBuyIn;
			}
			set
			{
				this._currentUserBuyIn = value;
			}
		}
		
		public int[] skippedRounds
		{
			get
			{
				return this._skippedRounds;
			}
			set
			{
				this._skippedRounds = value;
			}
		}

		/// <summary>
		/// The player's standing in the shootout, as the web back end gives it (ReadStanding).
		/// </summary>
		public int Rank { get; set; }

		public int Score { get; set; }

		public int TriesLeft { get; set; }

		public int TournamentSize { get; set; }

		public int GlobalRank { get; set; }

		/// <summary>
		/// Ok when the server sent the state's data.
		/// </summary>
		public Wellezo.Casino.Platform.SmartFox.Packets.Definitions.SmartFoxErrorCode ErrorCode
		{
			// Depends only on stateData, which ReadStanding never touches, so a standing read
			// alone still reports Failed.
			get { return this.stateData != null ? Wellezo.Casino.Platform.SmartFox.Packets.Definitions.SmartFoxErrorCode.Ok : Wellezo.Casino.Platform.SmartFox.Packets.Definitions.SmartFoxErrorCode.Failed; }
		}

		public int Round
		{
			get { return this.currentRound; }
		}

		public bool PlayingNow
		{
			get { return this.isCurrentlyPlaying; }
		}

		/// <summary>
		/// Reads the standing's "rank", "score", "round", "playing_now", "tries_left", "tournament_size" and
		/// "global_rank".
		/// </summary>
		public void ReadStanding(Wellezo.Casino.Utility.CheckableDictionary standing)
		{
			// The defaults passed are 0 for every number and false for playing_now.
			this.Rank = standing.GetValueOrDefault("rank", 0);
			this.Score = standing.GetValueOrDefault("score", 0);
			this.currentRound = standing.GetValueOrDefault("round", 0);
			this.isCurrentlyPlaying = standing.GetValueOrDefault("playing_now", false);
			this.TriesLeft = standing.GetValueOrDefault("tries_left", 0);
			this.TournamentSize = standing.GetValueOrDefault("tournament_size", 0);
			this.GlobalRank = standing.GetValueOrDefault("global_rank", 0);
		}

		/// <summary>
		/// Reads the state's "round" (0: not in the tournament), "playing", "wins" and "buyIn".
		/// </summary>
		protected internal override void ParseData(string[] data)
		{
			// Without a data object the method returns at once, keeping any values ReadStanding
			// has already written.
			if (this.stateData == null)
			{
				return;
			}
			this.currentRound = this.stateData.GetInt("round");
			this.isCurrentlyPlaying = this.stateData.GetBool("playing");
			this.totalWinCount = this.stateData.GetInt("wins");
			// buyIn is read as a long, unlike the other values, which are read as int and bool.
			this.currentUserBuyIn = this.stateData.GetLong("buyIn");
		}
	}
}
