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
