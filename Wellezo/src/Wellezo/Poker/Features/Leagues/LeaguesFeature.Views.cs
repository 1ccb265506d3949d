using System;
using System.Collections.Generic;
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Features.Leagues
{
    /// <summary>
    /// What the leagues views call on the feature: the name they request it by, the user's status and its changes,
    /// the end of season they show and its being seen, and the new-interval state.
    /// </summary>
    public partial class LeaguesFeature
    {
        /// <summary>
        /// The name the views request the feature by.
        /// </summary>
        public const string PrefabName = Name;

        private LeaguesNewIntervalManager newIntervalManager;

        public LeaguesFeature.UserStatus LeagueUserStatus
        {
            get { return this.currentUserStatus; }
        }

        /// <summary>
        /// The user status changes, for the views to follow (<see cref="UserStatusChanged"/>).
        /// </summary>
        public LeaguesListener<LeaguesFeature.UserStatusChangedHandler> OnNewLeagueStatus
        {
            get { return new LeaguesListener<LeaguesFeature.UserStatusChangedHandler>(handler => this.UserStatusChanged += handler, handler => this.UserStatusChanged -= handler); }
        }

        /// <summary>
        /// The bucket the user plays in, as last loaded (empty before), its score changes following the feature's
        /// bucket updates; with requestUpdate the bucket is asked for again.
        /// </summary>
        public LeaguesLeaderboard GetBucketLeaderboard(bool requestUpdate = false)
        {
            if (requestUpdate)
            {
                this.RequestUpdate(LeaguesFeature.UpdateReason.IntermediateState, 0L, false);
            }

            LeaguesLeaderboard leaderboard = this.bucketLeaderboard ?? new LeaguesLeaderboard();
            leaderboard.OnScoreChanged = this.OnScoreUpdateForSignificantIntervalEvent;
            leaderboard.PromotionZoneSize = this.CurrentBucketTier.promotionCutoff;
            leaderboard.DemotionZoneSize = this.CurrentBucketTier.demotionCutoff;
            return leaderboard;
        }

        /// <summary>
        /// The user's own leagues standing: the feature holds it.
        /// </summary>
        public LeaguesFeature GetCurrentUserLeaguesInfo()
        {
            return this;
        }

        /// <summary>
        /// The user's score changes: they come with each bucket update.
        /// </summary>
        public LeaguesListener<LeaguesFeature.BucketLeaderboardChangedHandler> OnScoreUpdateForSignificantIntervalEvent
        {
            get { return new LeaguesListener<LeaguesFeature.BucketLeaderboardChangedHandler>(handler => this.BucketLeaderboardChanged += handler, handler => this.BucketLeaderboardChanged -= handler); }
        }

        public LeaguesNewIntervalManager LeaguesNewIntervalManager
        {
            get { return this.newIntervalManager ?? (this.newIntervalManager = new LeaguesNewIntervalManager { feature = this }); }
        }

        /// <summary>
        /// The user's own leagues standing: the feature holds it.
        /// </summary>
        public LeaguesFeature LeagueUserInfo
        {
            get { return this; }
        }

        /// <summary>
        /// The user's league points of the season.
        /// </summary>
        public long LifetimeLeaguePoints
        {
            get { return (long)this.seasonLeaguesPoints; }
        }

        /// <summary>
        /// The user has seen the end of the season and the new season's first-time flow: keep the season performance
        /// from showing again and tell the server.
        /// </summary>
        public void SendEndOfSeasonViewedRequest()
        {
            this.UpdateLastViewedSeasonPerformanceId();
            this.lastViewedSeasonPerformanceId = this.seasonPerformanceId;
            this.NotifyLeaguesSeasonFtueSeen();
        }

        /// <summary>
        /// The end of season part of the configuration: the season performance to show.
        /// </summary>
        private void ParseEndOfSeason(CheckableDictionary data)
        {
            if (data.ContainsKey(SeasonPerformanceKey))
            {
                this.seasonPerformanceId = Convert.ToInt32(data.GetObject(SeasonPerformanceKey));
            }

            this.RestoreLastViewedSeasonPerformanceId();
            this.ParseSweepstakesEosTexts(data);
            this.NotifyTierDataLoaded();
        }
    }

    /// <summary>
    /// An event of the feature as the views follow it: For adds a handler, Remove takes it off.
    /// </summary>
    public class LeaguesListener<T> where T : class
    {
        private readonly Action<T> add;

        private readonly Action<T> remove;

        public LeaguesListener(Action<T> add, Action<T> remove)
        {
            this.add = add;
            this.remove = remove;
        }

        public void For(T handler)
        {
            this.add(handler);
        }

        public void Remove(T handler)
        {
            this.remove(handler);
        }
    }

    /// <summary>
    /// The start of a new interval as the views show it: whether its signal has come and not been shown yet.
    /// </summary>
    public partial class LeaguesNewIntervalManager
    {
        public bool ReceivedNewIntervalSignal { get; set; }
    }
}
