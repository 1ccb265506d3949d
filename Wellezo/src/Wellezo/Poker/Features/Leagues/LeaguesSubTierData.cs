/*
 * Describes one league sub-tier: its names, localized names, color and promotion and demotion
 * cutoffs. It also holds the chip and XP rewards and a private list that pairs a rank with a
 * league point reward.
 */
using System;
using System.Collections.Generic;
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Features.Leagues
{
	public partial class LeaguesSubTierData
	{
		public const string defaultTierColor = "A05A78";

		public string tierName;
		public string tierSuffix;
		public string localizedName;
		public string localizedSuffix;
		public string tierColor;
		public int promotionCutoff;
		public int demotionCutoff;

		public long chipReward;
		public long xpReward;

		/// <summary>
		/// Initialized with the object, so the list is never null, even before ParseLeaguePoints
		/// runs.
		/// </summary>
		private List<LeaguePointRewardLevel> leaguePointRewards = new List<LeaguePointRewardLevel>();

		public void ParseLeaguePoints(CheckableDictionary dictionary)
		{
		}

		private partial class LeaguePointRewardLevel : System.IComparable<LeaguePointRewardLevel>
		{
			public int rank;
			public long leaguePointReward;
		}
	}
}
