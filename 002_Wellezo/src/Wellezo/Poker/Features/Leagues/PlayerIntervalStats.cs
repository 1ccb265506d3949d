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

		public void Dispose()
		{
		}

		protected virtual void Dispose(bool disposing)
		{
		}
	}
}
