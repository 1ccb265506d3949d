/*
 * An immutable bundle of what a player receives: chips, table gifts, sweepstakes entries,
 * discounts, leagues points and experience points, all given once to the constructor.
 */
using System;
using System.Collections.Generic;

namespace Wellezo.Poker.Features.Leagues
{
	public partial class Rewards : IDisposable
	{
		protected bool isDisposed;

		public Rewards(uint chips, HashSet<int> tableGifts, ulong sweepstakesEntries, HashSet<int> discounts, ulong leaguesPoints, uint experiencePoints)
		{
			this.chips = chips;
			// Both sets are stored by reference, not copied, so later changes the caller makes to
			// them show through these properties.
			this.tableGifts = tableGifts;
			this.sweepstakesEntries = sweepstakesEntries;
			this.discounts = discounts;
			this.leaguesPoints = leaguesPoints;
			this.experiencePoints = experiencePoints;
		}

		public uint chips { get; private set; }
		public HashSet<int> tableGifts { get; private set; }
		public ulong sweepstakesEntries { get; private set; }
		public HashSet<int> discounts { get; private set; }
		public ulong leaguesPoints { get; private set; }
		/// <summary>
		/// Typed as ulong although the constructor takes a uint, so the value is only ever widened.
		/// </summary>
		public ulong experiencePoints { get; private set; }

		public void Dispose()
		{
		}

		protected virtual void Dispose(bool disposing)
		{
		}
	}
}
