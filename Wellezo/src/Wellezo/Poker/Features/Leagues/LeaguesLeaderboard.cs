using System;
using System.Collections.Generic;

using Wellezo.Poker.Features.Leagues;

namespace Wellezo.Poker.Features.Leagues
{
    public class LeaguesLeaderboard : IDisposable
    {
        private List<LeaguesPlayer> leaguesPlayers;

        protected bool isDisposed;

        public LeaguesLeaderboard()
        {
            this.user = null;
            this.userIndex = -1;
            this.leaguesPlayers = new List<LeaguesPlayer>();
        }

        public LeaguesPlayer user
        {
            private set;
            get;
        }

        public int userIndex
        {
            private set;
            get;
        }

        /// <summary>
        /// The bucket's score changes, as the feature hands the leaderboard out.
        /// </summary>
        public LeaguesListener<LeaguesFeature.BucketLeaderboardChangedHandler> OnScoreChanged { get; internal set; }

        /// <summary>
        /// The user's entry (an unranked one while the user is not in the leaderboard).
        /// </summary>
        public LeaguesPlayer UserInfo
        {
            get { return this.user ?? new LeaguesPlayer(true); }
        }

        /// <summary>
        /// The bucket the leaderboard lists: itself.
        /// </summary>
        public LeaguesLeaderboard Bucket
        {
            get { return this; }
        }

        /// <summary>
        /// The first ranks that go up a sub-tier at the interval's end, and the last ranks that go down.
        /// </summary>
        public int PromotionZoneSize { get; internal set; }

        public int DemotionZoneSize { get; internal set; }

        public int Size
        {
            get { return this.leaguesPlayers.Count; }
        }

        /// <summary>
        /// The players, in rank order.
        /// </summary>
        public List<LeaguesPlayer> players
        {
            get
            {
                List<LeaguesPlayer> ranked = new List<LeaguesPlayer>(this.leaguesPlayers);
                ranked.Sort((a, b) => a.ranking.CompareTo(b.ranking));
                return ranked;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            this.isDisposed = true;
        }

        public void AddPlayer(LeaguesPlayer leaguesPlayer)
        {
            if (leaguesPlayer == null)
            {
                return;
            }

            this.leaguesPlayers.Add(leaguesPlayer);
            if (!leaguesPlayer.isUser)
            {
                return;
            }

            this.user = leaguesPlayer;
            this.userIndex = this.leaguesPlayers.Count - 1;
        }
    }
}
