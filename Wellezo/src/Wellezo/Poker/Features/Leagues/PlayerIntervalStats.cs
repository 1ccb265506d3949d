using System;

namespace Wellezo.Poker.Features.Leagues
{
	public class PlayerIntervalStats : IDisposable
	{
		public bool statsExist;
		public uint intervalId;
		public int tier;
		public int rank;
		public ulong score;
		public ulong leaguesPoints;

		protected bool isDisposed = false;

		/// <summary>
		/// How the interval ended for the user: moved up or down a sub-tier, stayed, or not known.
		/// </summary>
		public enum IntervalResult
		{
			Unknown = -1,
			None = 0,
			Promotion = 1,
			Demotion = 2
		}

		public IntervalResult Result = IntervalResult.Unknown;

		public int IntervalNumber
		{
			get { return (int)this.intervalId; }
		}

		public void Dispose()
		{
		}

		protected virtual void Dispose(bool disposing)
		{
		}
	}
}
