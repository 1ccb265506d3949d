/*
 * An abstract policy, built from a sequence of DataCachePolicy instances, that overrides all four
 * cache hooks of the base class. Each subclass must supply combineResults, which merges an earlier
 * boolean result with a new one.
 */
using System.Collections.Generic;

namespace Wellezo.Casino.Platform.DataStore
{
	public abstract class CompoundDataCachePolicy : DataCachePolicy
	{
		private List<DataCachePolicy> childPolicies;

		public CompoundDataCachePolicy (IEnumerable<DataCachePolicy> policies)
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

		/// <summary>
		/// Takes the result gathered so far and the next result, and returns the merged value.
		/// </summary>
		protected abstract bool combineResults (bool existingResult, bool newResult);
	}
}
