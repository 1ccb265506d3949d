using System;
using System.Collections;
using System.Collections.Generic;
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Features.Leagues
{
	/// <summary>
	/// The season as the leagues configuration gives it: its id, its intervals and the current one, and its dates
	/// (seconds since 1970, UTC).
	/// </summary>
	public partial class LeaguesSeasonData
	{
		private const string SeasonKeyId = "s";
		private const string SeasonKeyCurrentInterval = "c_i";
		private const string SeasonKeyIntervalCount = "i_c";
		private const string SeasonKeySeasonStart = "s_c_s";
		private const string SeasonKeySeasonEnd = "s_b_i";
		private const string SeasonKeyIntervalStart = "interval_start";
		private const string SeasonKeyIntervalEnd = "interval_end";
		private const string SeasonKeyIntervalTimeRemaining = "tr";
		private const string SeasonKeyMinimumLevel = "m_l";

		public LeaguesSeasonData(CheckableDictionary data)
		{
			this.seasonId = Convert.ToInt32(data.GetObject<object>(SeasonKeyId, LeaguesFeature.NoSeasonId));
			this.seasonNumber = this.seasonId;
			this.currentInterval = Convert.ToInt32(data.GetObject<object>(SeasonKeyCurrentInterval, 0));
			this.totalIntervals = Convert.ToInt32(data.GetObject<object>(SeasonKeyIntervalCount, 0));
			this.startTimeInSeconds = Convert.ToInt64(data.GetObject<object>(SeasonKeySeasonStart, 0));
			this.endTimeInSeconds = Convert.ToInt64(data.GetObject<object>(SeasonKeySeasonEnd, 0));
			this.currentIntervalStart = DateTimeOffset.FromUnixTimeSeconds(Convert.ToInt64(data.GetObject<object>(SeasonKeyIntervalStart, 0))).UtcDateTime;
			this.currentIntervalEnd = DateTimeOffset.FromUnixTimeSeconds(Convert.ToInt64(data.GetObject<object>(SeasonKeyIntervalEnd, 0))).UtcDateTime;
			this.currentIntervalTimeRemainingInSeconds = Convert.ToInt64(data.GetObject<object>(SeasonKeyIntervalTimeRemaining, 0));
			this.minimumLevel = Convert.ToInt32(data.GetObject<object>(SeasonKeyMinimumLevel, 0));
		}

		public int seasonId { get; private set; }

		public DateTime currentIntervalStart { get; private set; }

		public DateTime currentIntervalEnd { get; private set; }

		public long currentIntervalTimeRemainingInSeconds { get; private set; }

		private int minimumLevel;

		public bool isPreseason
		{
			get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds() < this.startTimeInSeconds; }
		}

		public bool isPostseason
		{
			get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds() >= this.endTimeInSeconds; }
		}

		public bool IsUserLevelValid(int level)
		{
			return level >= this.minimumLevel;
		}

		private partial class RewardLevel
		{
			public int CompareTo(object other)
			{
				return this.leaguePoints.CompareTo(((RewardLevel)other).leaguePoints);
			}
		}
	}

	/// <summary>
	/// The season's sub-tiers, lowest first, each given as [name, promotion cut-off, demotion cut-off, localized
	/// name, localized suffix, colour].
	/// </summary>
	public partial class LeaguesSubTierData
	{
		public static List<LeaguesSubTierData> subTiers { get; private set; }

		public int eliteUsers;

		public static void Init(ArrayList subTierList)
		{
			subTiers = new List<LeaguesSubTierData>();
			foreach (object entry in subTierList)
			{
				CheckableList fields = (CheckableList)entry;
				LeaguesSubTierData subTier = new LeaguesSubTierData();
				subTier.TierId = subTiers.Count;
				subTier.tierName = Convert.ToString(fields[LeaguesFeature.TierNameIndex]);
				subTier.promotionCutoff = Convert.ToInt32(fields[LeaguesFeature.PromotionCutoffIndex]);
				subTier.demotionCutoff = Convert.ToInt32(fields[LeaguesFeature.DemotionCutoffIndex]);
				subTier.localizedName = fields.Count > LeaguesFeature.LocalizedNameIndex ? Convert.ToString(fields[LeaguesFeature.LocalizedNameIndex]) : subTier.tierName;
				subTier.localizedSuffix = fields.Count > LeaguesFeature.LocalizedSuffixIndex ? Convert.ToString(fields[LeaguesFeature.LocalizedSuffixIndex]) : string.Empty;
				subTier.tierColor = fields.Count > LeaguesFeature.TierColorIndex ? Convert.ToString(fields[LeaguesFeature.TierColorIndex]) : defaultTierColor;
				subTiers.Add(subTier);
			}
		}

		private partial class LeaguePointRewardLevel
		{
			public int CompareTo(LeaguePointRewardLevel other)
			{
				return this.rank.CompareTo(other.rank);
			}
		}
	}

	public partial class Rewards
	{
		private const string ValueKey = "v";

		/// <summary>
		/// An interval's rewards: chips, experience and league points.
		/// </summary>
		public Rewards(CheckableDictionary intervalRewards)
			: this(Convert.ToUInt32(intervalRewards.GetObject<object>("Chips", 0)), new HashSet<int>(), 0UL, new HashSet<int>(), Convert.ToUInt64(intervalRewards.GetObject<object>("LeaguePoints", 0)), Convert.ToUInt32(intervalRewards.GetObject<object>("XP", 0)))
		{
		}

		/// <summary>
		/// The season's end rewards: chips, the table gifts and discounts by id, and sweepstakes entries.
		/// </summary>
		public Rewards(CheckableDictionary chipRewards, CheckableDictionary tableGiftRewards, CheckableDictionary tableGiftRewardsMetaData, CheckableDictionary discountRewards, CheckableDictionary sweepstakesRewards)
			: this(chipRewards == null ? 0u : Convert.ToUInt32(chipRewards.GetObject<object>(ValueKey, 0)), Ids(tableGiftRewards), sweepstakesRewards == null ? 0UL : Convert.ToUInt64(sweepstakesRewards.GetObject<object>(ValueKey, 0)), Ids(discountRewards), 0UL, 0u)
		{
		}

		private static HashSet<int> Ids(CheckableDictionary rewards)
		{
			HashSet<int> ids = new HashSet<int>();
			if (rewards != null)
			{
				foreach (string key in rewards.Keys)
				{
					int id;
					if (int.TryParse(key, out id))
					{
						ids.Add(id);
					}
				}
			}
			return ids;
		}
	}
}
