/*
 * A policy that keeps a long value for each string key plus a maximum data age, and overrides all
 * four base cache hooks. UpdateCacheTime has two private overloads, one of which also takes a UTC
 * file time.
 */
using System.Collections.Generic;

namespace Wellezo.Casino.Platform.DataStore
{
	public class TimedDataCachePolicy : DataCachePolicy
	{
		private Dictionary<string, long> lastAccessTime;
		private long maxDataAge;

		/// <summary>
		/// The constructor's argument is an age measured in seconds.
		/// </summary>
		public TimedDataCachePolicy (long maxAgeInSeconds)
		{
		}

		private void UpdateCacheTime (string dataKey)
		{
		}

		private void UpdateCacheTime (string dataKey, long utcFileTime)
		{
		}

		public override void Initialize (Dictionary<string, object> dataSource)
		{
		}

		public override void AddedCachedData (string dataKey, Dictionary<string, object> dataSource)
		{
		}

		public override void UpdatedCachedData (string dataKey, Dictionary<string, object> dataSource)
		{
		}

		public override void RemovedCachedData (string dataKey, Dictionary<string, object> dataSource)
		{
		}
	}
}
