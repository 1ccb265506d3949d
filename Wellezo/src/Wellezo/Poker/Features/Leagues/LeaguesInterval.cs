/*
 * Holds one Leagues interval: its ID, start and end times, and the seconds remaining, all fixed by
 * the constructor. LeaguesFeature builds one from season data during a regular-season interval.
 * Dispose only sets isDisposed.
 */
using System;

namespace Wellezo.Poker.Features.Leagues
{
    public class LeaguesInterval : IDisposable
    {
        private ulong timeRemainingInSecondsInternal;

        protected bool isDisposed;

        public LeaguesInterval(int intervalId, DateTime intervalStart, DateTime intervalEnd, ulong timeRemainingInSeconds)
        {
            this.intervalStart = intervalStart;
            this.intervalEnd = intervalEnd;
            this.intervalId = intervalId;
            this.timeRemainingInSeconds = timeRemainingInSeconds;
        }

        public DateTime intervalStart
        {
            get;
            private set;
        }

        public DateTime intervalEnd
        {
            get;
            private set;
        }

        public int intervalId
        {
            get;
            private set;
        }

        /// <summary>
        /// The value does not count down by itself; it stays as it was when the interval was built.
        /// </summary>
        public ulong timeRemainingInSeconds
        {
            get
            {
                return this.timeRemainingInSecondsInternal;
            }

            private set
            {
                this.timeRemainingInSecondsInternal = value;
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
