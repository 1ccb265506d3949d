/*
 * Holds one leaderboard entry: ranking, score, hand counts, season points, name and picture URL,
 * filled in field by field by LeaguesFeature. isUser marks the signed-in user, which lets a
 * leaderboard pick out that entry. The URL-only constructor leaves isUser false and snid and uid
 * null.
 */
using System;

using Wellezo.Casino.Auth;
using Wellezo.Poker.Features.Leagues;

namespace Wellezo.Poker.Features.Leagues
{
    public class LeaguesPlayer : IDisposable
    {
        public uint ranking;

        public ulong score;

        public uint handsPlayed;

        public uint handsWon;

        public uint seasonLeaguesPoints;

        public string firstName;

        /// <summary>
        /// The place counted from 0 (ranking counts from 1).
        /// </summary>
        public int Rank
        {
            // Ranking 1 gives 0; an unset ranking of 0 gives −1.
            get { return (int)this.ranking - 1; }
        }

        private string profilePictureUrlInternal;

        private bool isUserInternal;

        protected bool isDisposed;

        /// <param name="isUser">
        /// If this user is currently logged in, they will be predefined as the user.
        /// </param>
        public LeaguesPlayer(bool isUser, Snid snid = null, Uid uid = null)
        {
            this.isUser = isUser;
            this.snid = snid;
            this.uid = uid;
        }

        public LeaguesPlayer(string profilePictureUrl)
        {
            this.profilePictureUrl = profilePictureUrl;
        }

        public Snid snid
        {
            get;
            private set;
        }

        public Uid uid
        {
            get;
            private set;
        }

        public string profilePictureUrl
        {
            get
            {
                return this.profilePictureUrlInternal;
            }

            set
            {
                this.profilePictureUrlInternal = value;
            }
        }

        public bool isUser
        {
            get
            {
                return this.isUserInternal;
            }

            private set
            {
                this.isUserInternal = value;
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
    }
}
