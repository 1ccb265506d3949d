/*
 * A base cache policy with four virtual hooks: one sets up over a string-keyed data source, and
 * three take the key of data that was added, updated or removed. All four bodies are empty.
 */
using System.Collections.Generic;

namespace Wellezo.Casino.Platform.DataStore
{
	public class DataCachePolicy
	{
		public DataCachePolicy ()
		{
		}

		public virtual void Initialize (Dictionary<string, object> dataSource)
		{
		}

		public virtual void AddedCachedData (string dataKey, Dictionary<string, object> dataSource)
		{
		}

		public virtual void UpdatedCachedData (string dataKey, Dictionary<string, object> dataSource)
		{
		}

		public virtual void RemovedCachedData (string dataKey, Dictionary<string, object> dataSource)
		{
		}
	}
}
