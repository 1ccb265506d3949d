/*
 * Maps a "shootoutConfig" response whose SPath position 4 holds a SmartFoxDataObject with the
 * tournament settings. ParseData unpacks that object into plain properties. Id, version, round
 * count and buy-in become scalars. PerRound builds the per-round player and winner counts as int
 * arrays. Values come from the bound object rather than from ParseData's string array argument.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using Wellezo.Casino.Platform.PacketParsing;
using Wellezo.Casino.Platform.SmartFox;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacket]
	public class ShootoutConfig : StringXtResponseBase, ISmartFoxStringResponsePacket
	{
		public const string Command = "shootoutConfig";

		public override string commandKey
		{
			get { return Command; }
		}
		
		/// <summary>
		/// Filled from SPath position 4; ParseData treats null as no tournament data.
		/// </summary>
		[SPath(4)]
		private SmartFoxDataObject tournamentData;
		
		/// <summary>
		/// Backing fields for the public properties below; ParseData writes them through the
		/// setters.
		/// </summary>
		private int _shootoutId;
		private int _shootoutIdVersion;
		private int _numberOfShootoutRounds;
		private int[] _playersPerRound;
		private int[] _winnersPerRound;
		private List<long>[] _payoutsPerRound;
		private DateTime _lastModified;
		private long _buyIn;
		private ShootoutUserState _userState;

		public int shootoutId
		{
			get
			{
				return this._shootoutId;
			}
			set
			{
				this._shootoutId = value;
			}
		}
		
		public int shootoutIdVersion
		{
			get
			{
				return this._shootoutIdVersion;
			}
			set
			{
				this._shootoutIdVersion = value;
			}
		}
		
		public int numberOfShootoutRounds
		{
			get
			{
				return this._numberOfShootoutRounds;
			}
			set
			{
				this._numberOfShootoutRounds = value;
			}
		}
		
		public int[] playersPerRound
		{
			get
			{
				return this._playersPerRound;
			}
			set
			{
				this._playersPerRound = value;
			}
		}
		
		public int[] winnersPerRound
		{
			get
			{
				return this._winnersPerRound;
			}
			set
			{
				this._winnersPerRound = value;
			}
		}
		
		public List<long>[] payoutsPerRound
		{
			get
			{
				return this._payoutsPerRound;
			}
			set
			{
				this._payoutsPerRound = value;
			}
		}
		
		public DateTime lastModified
		{
			get
			{
				return this._lastModified;
			}
			set
			{
				this._lastModified = value;
			}
		}
		
		public long buyIn
		{
			get
			{
				return this._buyIn;
			}
			set
			{
				this._buyIn = value;
			}
		}
		
		public ShootoutUserState userState
		{
			get
			{
				return this._userState;
			}
			set
			{
				this._userState = value;
			}
		}

		/// <summary>
		/// Reads the tournament's "id", "version", "rounds", "buyIn" and, per round, its "players" and "winners".
		/// </summary>
		protected internal override void ParseData(string[] data)
		{
			// With no tournament object, every property keeps its default: zero, null arrays and
			// DateTime.MinValue.
			if (this.tournamentData == null)
			{
				return;
			}
			this.shootoutId = this.tournamentData.GetInt("id");
			this.shootoutIdVersion = this.tournamentData.GetInt("version");
			this.numberOfShootoutRounds = this.tournamentData.GetInt("rounds");
			this.buyIn = this.tournamentData.GetLong("buyIn");
			// Array lengths come from the lists, not from "rounds", so they need not equal
			// numberOfShootoutRounds.
			this.playersPerRound = PerRound(this.tournamentData, "players");
			this.winnersPerRound = PerRound(this.tournamentData, "winners");
		}

		private static int[] PerRound(SmartFoxDataObject tournament, string key)
		{
			object list;
			// A missing key, or a value that is not a SmartFoxDataList, yields a zero-length array
			// instead of an exception.
			SmartFoxDataList values = tournament.Children.TryGetValue(key, out list) ? list as SmartFoxDataList : null;
			int[] perRound = new int[values == null ? 0 : values.Count];
			for (int i = 0; i < perRound.Length; i++)
			{
				// Each element must be a SmartFoxDataListElement or the cast throws; its
				// fieldValue goes through Convert.ToInt32, so a list holding values 8 and 4 gives
				// {8, 4}.
				perRound[i] = Convert.ToInt32(((SmartFoxDataListElement)values[i]).fieldValue);
			}
			return perRound;
		}
	}
}
