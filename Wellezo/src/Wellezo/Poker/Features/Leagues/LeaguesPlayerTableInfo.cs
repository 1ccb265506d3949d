/*
 * Holds one seated player's Leagues tier, seat number and elite mark, all fixed by the
 * constructor. Dispose only sets isDisposed.
 */
using System;

using Wellezo.Poker.Features.Leagues;

namespace Wellezo.Poker.Features.Leagues
{
    public class LeaguesPlayerTableInfo : IDisposable
    {
        protected bool isDisposed;

        public LeaguesPlayerTableInfo(int seatNumber, int tier, bool isElite)
        {
            this.seatNumber = seatNumber;
            this.tier = tier;
            this.isElite = isElite;
        }

        public int seatNumber
        {
            private set;
            get;
        }

        public int tier
        {
            private set;
            get;
        }

        public bool isElite
        {
            private set;
            get;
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
