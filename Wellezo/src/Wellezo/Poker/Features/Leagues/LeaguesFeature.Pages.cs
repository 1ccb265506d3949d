using System;
using System.Collections.Generic;
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Features.Leagues
{
    /// <summary>
    /// What the ranking, new interval, sweepstakes and first-time pages and the leagues notifications read on the
    /// feature: the interval and its time left, the user's rank and tier, the tier badges, the sweepstakes opt in by
    /// email and its texts, and the prize previews.
    /// </summary>
    public partial class LeaguesFeature
    {
        /// <summary>
        /// The atlas the tier badges are drawn from (LeaguesConfig names another one where it is set).
        /// </summary>
        public const string BadgeImageAtlasName = "LeaguesBadgeAtlas";

        /// <summary>
        /// The prize previews of the first-time welcome page: the season's sweepstakes grand prize and its first
        /// other prize (none while the season has no sweepstakes prizes).
        /// </summary>
        public string PrizePreviewAssetPath1
        {
            get { return this.season == null || this.season.sweepstakesGrandPrize == null ? null : this.season.sweepstakesGrandPrize.imageUrl; }
        }

        public string PrizePreviewAssetPath2
        {
            get { return this.season == null || this.season.sweepstakesPrizes == null || this.season.sweepstakesPrizes.Count == 0 ? null : this.season.sweepstakesPrizes[0].imageUrl; }
        }

        /// <summary>
        /// The seconds left in the current interval (none between intervals).
        /// </summary>
        public float SecondsRemainingInInterval
        {
            get { return this.interval == null ? 0f : (float)Math.Max(0.0, (this.interval.intervalEnd - DateTime.UtcNow).TotalSeconds); }
        }

        /// <summary>
        /// The current interval counted from 0 (the season counts them from 1; -1 between intervals).
        /// </summary>
        public int IntervalId
        {
            get { return this.interval == null ? -1 : this.interval.intervalId - 1; }
        }

        /// <summary>
        /// The user's rank in its bucket, counted from 1 (NoRank before the bucket has come).
        /// </summary>
        public int GetCurrentPlayerRank()
        {
            return this.bucketLeaderboard == null || this.bucketLeaderboard.user == null ? LeaguesFeature.NoRank : (int)this.bucketLeaderboard.user.ranking;
        }

        /// <summary>
        /// The bucket as GetBucketLeaderboard gives it; with onlyIfLoaded null while no bucket has come.
        /// </summary>
        public LeaguesLeaderboard GetBucketLeaderboard(bool requestUpdate, bool onlyIfLoaded)
        {
            LeaguesLeaderboard leaderboard = this.GetBucketLeaderboard(requestUpdate);
            return onlyIfLoaded && this.bucketLeaderboard == null ? null : leaderboard;
        }

        /// <summary>
        /// The sub-tier the user plays in this interval.
        /// </summary>
        public LeaguesSubTierData CurrentBucketTier
        {
            get { return this.GetTierData(this.targetTier); }
        }

        /// <summary>
        /// The sub-tier of the index (an empty one, NoTier, for an unknown index).
        /// </summary>
        public LeaguesSubTierData GetTierData(int subTier)
        {
            return this.subTiers != null && subTier >= 0 && subTier < this.subTiers.Count ? this.subTiers[subTier] : new LeaguesSubTierData { TierId = LeaguesFeature.NoTier };
        }

        /// <summary>
        /// The user's badge images: the feature gives them.
        /// </summary>
        public LeaguesFeature BadgeImageDataSource
        {
            get { return this; }
        }

        /// <summary>
        /// The badge the views show for the user's points: that of the sub-tier the user's points placed it in, drawn
        /// from the badge atlas as the tier's name and suffix (LeaguesConfig's separator between them).
        /// </summary>
        public LeaguesFeature.BadgeImageData GetDataForScore(int score)
        {
            LeaguesConfig config = LeaguesConfig.Instance;
            LeaguesSubTierData tier = this.CurrentBucketTier;
            string separator = config == null ? null : config.tierImageNameSeparater;
            return new LeaguesFeature.BadgeImageData
            {
                atlas = config == null || string.IsNullOrEmpty(config.badgeImageAtlas) ? BadgeImageAtlasName : config.badgeImageAtlas,
                sprite = string.Concat(tier.tierName, separator, tier.tierSuffix),
                name = tier.localizedName
            };
        }

        /// <summary>
        /// Takes part in leagues or not: the opt in or out reaches the server.
        /// </summary>
        public void ToggleLeaguesParticipation(bool participate)
        {
            this.OptInOut(participate, null);
        }

        /// <summary>
        /// Enters the user in the season's sweepstakes, by the email given where there is one.
        /// </summary>
        public void SendOptInSweepstakesRequest(string email)
        {
            new SweepstakesOptInOutRequest(OptInAction, this.season == null ? NoSeasonId : this.season.seasonId, email).Send();
        }

        public void SendOptOutSweepstakesRequest()
        {
            new SweepstakesOptInOutRequest(OptOutAction, this.season == null ? NoSeasonId : this.season.seasonId, null).Send();
        }

        /// <summary>
        /// Hands the end of season sweepstakes texts (the opt in by email's) to the callback, once the configuration
        /// brought them.
        /// </summary>
        public void GetOptInSweepsTextByEmail(int seasonId, Action<SweepstakesEosTexts> callback)
        {
            if (this.sweepstakesEosTexts != null)
            {
                callback(this.sweepstakesEosTexts);
            }
        }

        /// <summary>
        /// The tier a page shows once the tiers are known: the user's sub-tier, when the configuration has come.
        /// </summary>
        public LeaguesListener<Action<int>> OnLeaguesTierDataLoaded
        {
            get { return new LeaguesListener<Action<int>>(handler => this.TierDataLoaded += handler, handler => this.TierDataLoaded -= handler); }
        }

        private event Action<int> TierDataLoaded;

        private void ParseSweepstakesEosTexts(CheckableDictionary data)
        {
            if (data.ContainsKey(SweepstakesEosTextsKey))
            {
                this.sweepstakesEosTexts = new SweepstakesEosTexts(data.GetObject<CheckableDictionary>(SweepstakesEosTextsKey));
            }
        }

        private void NotifyTierDataLoaded()
        {
            if (this.TierDataLoaded != null && this.subTiers != null)
            {
                this.TierDataLoaded(this.targetTier);
            }
        }

        public partial class BadgeImageData
        {
            public string name;

            public string ImageName
            {
                get { return this.sprite; }
            }

            public string Name
            {
                get { return this.name; }
            }

            public string ImageLocalAssetName
            {
                get { return this.atlas; }
            }
        }
    }

    public partial class LeaguesSubTierData
    {
        /// <summary>
        /// The sub-tier's index among the season's, from the top.
        /// </summary>
        public int TierId;

        public string Name
        {
            get { return this.localizedName ?? this.tierName; }
        }
    }

    /// <summary>
    /// The intervals the new interval page compares: the stats of the one that began and of the one before, from
    /// the season's progress the feature keeps by interval.
    /// </summary>
    public partial class LeaguesNewIntervalManager
    {
        internal LeaguesFeature feature;

        public PlayerIntervalStats CurrentWeekIntervalStats
        {
            get { return this.StatsOf(this.feature == null ? -1 : this.feature.IntervalId); }
        }

        public PlayerIntervalStats PreviousWeekIntervalStats
        {
            get { return this.StatsOf(this.feature == null ? -1 : this.feature.IntervalId - 1); }
        }

        /// <summary>
        /// The sub-tier the user played in the interval before.
        /// </summary>
        public int OldBucketTierId
        {
            get { return this.PreviousWeekIntervalStats == null ? LeaguesFeature.NoTier : this.PreviousWeekIntervalStats.tier; }
        }

        private PlayerIntervalStats StatsOf(int intervalNumber)
        {
            PlayerIntervalStats stats;
            Dictionary<int, PlayerIntervalStats> progress = this.feature == null ? null : this.feature.seasonProgress;
            return progress != null && progress.TryGetValue(intervalNumber, out stats) ? stats : null;
        }
    }
}
