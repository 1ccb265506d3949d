/*
 * A read-only record of a sweepstakes: a season id, an entry count and an end time. Only this
 * class can set these properties.
 */
using System;

namespace Wellezo.Poker.Features.Leagues
{
	public class SweepstakesInformation : IDisposable
	{
		protected bool isDisposed;

		public SweepstakesInformation(int intervalId, ulong sweepstakesEntries, DateTime endTime)
		{
		}

		public int seasonId { get; private set; }
		public ulong sweepstakesEntries { get; private set; }
		public DateTime endTime { get; private set; }

		public void Dispose()
		{
		}

		protected virtual void Dispose(bool disposing)
		{
		}
	}
}
