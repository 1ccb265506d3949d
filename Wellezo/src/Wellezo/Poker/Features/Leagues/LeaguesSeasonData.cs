/*
 * Holds one leagues season's number, interval counters and start and end times, plus its reward
 * lists, and turns the sweepstakes part of a server rewards dictionary into prize objects.
 * ParseSeasonSweepstakesRewards replaces sweepstakesPrizes with a new list, reads an optional
 * grand prize and an optional list of other prizes, then derives hasSweepstakes from what it
 * found. Each prize is a PrizeData that pairs an image URL with a translated name. The private
 * RewardLevel subclasses each tie a leaguePoints value to a chip amount, a ChipDiscountReward or a
 * set of table gift ids.
 */
using System;
using System.Collections.Generic;
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Features.Leagues
{
	public partial class LeaguesSeasonData
	{
		private const string DiscountKeyPrices = "prices";
		private const string DiscountKeyPercentage = "discPerc";
		private const string DiscountKeyItemCode = "itemCode";

		private const string ChipRewardKeyAmount = "chipAmt";

		/// <summary>
		/// Keys inside the sweepstakes rewards dictionary. The grand prize is a single object and
		/// the other prizes are a list of objects, and each of these objects carries its name and
		/// image under RewardKeyName and RewardKeyImage.
		/// </summary>
		private const string SweepstakesGrandPrizeRewardKey = "s_g_p";
		private const string SweepstakesPrizeRewardKey = "s_p";
		private const string RewardKeyName = "name";
		private const string RewardKeyImage = "image";

		public int seasonNumber = 0;
		public int currentInterval = 0;
		public int totalIntervals = 0;
		public long startTimeInSeconds = 0;
		public long endTimeInSeconds = 0;

		private List<ChipRewardLevel> chipRewards = null;
		private List<ChipDiscountRewardLevel> discountRewards = null;
		private List<TableGiftRewardLevel> tableGiftRewards = null;

		public List<long> leaguePointRewardLevels { get; private set; }

		public PrizeData sweepstakesGrandPrize { get; private set; }

		public List<PrizeData> sweepstakesPrizes { get; private set; }

		public bool hasSweepstakes { get; private set; }

		/// <summary>
		/// The season's sweepstakes prizes: the grand prize and the others, each its name and image.
		/// </summary>
		public void ParseSeasonSweepstakesRewards(CheckableDictionary rewardsDictionary)
		{
			// The new list is created before the null check, so a null dictionary still leaves
			// sweepstakesPrizes empty rather than null.
			this.sweepstakesPrizes = new List<PrizeData>();
			if (rewardsDictionary == null)
			{
				return;
			}

			CheckableDictionary grandPrize = rewardsDictionary.GetObject<CheckableDictionary>(SweepstakesGrandPrizeRewardKey);
			if (grandPrize != null)
			{
				// PrizeData takes the image first and the name second, the reverse of the key
				// order declared above.
				this.sweepstakesGrandPrize = new PrizeData(grandPrize.GetObject<string>(RewardKeyImage), grandPrize.GetObject<string>(RewardKeyName));
			}

			if (rewardsDictionary.ContainsKey(SweepstakesPrizeRewardKey))
			{
				// Each entry is cast to CheckableDictionary, so a list element of any other type
				// throws InvalidCastException.
				foreach (object entry in rewardsDictionary.GetArrayList(SweepstakesPrizeRewardKey))
				{
					CheckableDictionary prize = (CheckableDictionary)entry;
					this.sweepstakesPrizes.Add(new PrizeData(prize.GetObject<string>(RewardKeyImage), prize.GetObject<string>(RewardKeyName)));
				}
			}

			// For example, no grand prize and two other prizes gives true; no grand prize and an
			// empty list gives false.
			this.hasSweepstakes = this.sweepstakesGrandPrize != null || this.sweepstakesPrizes.Count > 0;
		}

		public void ParseSeasonEndChipRewards(CheckableDictionary rewardsDictionary)
		{
		}

		public void ParseSeasonEndChipDiscountRewards(CheckableDictionary rewardsDictionary)
		{
		}

		public void ParseSeasonEndTableGiftRewards(CheckableDictionary rewardsDictionary, CheckableDictionary rewardsMetaDataDictionary)
		{
		}

		/// <summary>
		/// An image URL and a translated name that are fixed by the constructor and can only be
		/// read from outside.
		/// </summary>
		public class PrizeData
		{
			public PrizeData(string imageUrl, string translatedName)
			{
				this.imageUrl = imageUrl;
				this.translatedName = translatedName;
			}

			public string imageUrl { get; private set; }
			public string translatedName { get; private set; }
		}

		public class ChipDiscountReward
		{
			public int[] prices;
			public int discountPercentage;
			public string itemCode;
		}

		private partial class RewardLevel : System.IComparable
		{
			public long leaguePoints;

			public List<PrizeData> prizeData { get; private set; }

			public void AddPrize(PrizeData data)
			{
			}
		}

		/// <summary>
		/// A reward level whose reward is a chip amount.
		/// </summary>
		private class ChipRewardLevel : RewardLevel
		{
			public long chipReward;
		}

		private class ChipDiscountRewardLevel : RewardLevel
		{
			public ChipDiscountReward discountReward;
		}

		private class TableGiftRewardLevel : RewardLevel
		{
			public string[] tableGiftIds;
		}
	}
}
