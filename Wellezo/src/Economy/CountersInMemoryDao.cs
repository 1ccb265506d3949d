/*
 * Declares in-memory counter storage: a list of active counters and a counters collection, each
 * with its own lock object so the two can be guarded separately.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Economy
{
	public class CountersInMemoryDao
	{
		private const string LOG_TAG = "COUNTER_INMEMORY_DAO";

		private List<Counter> activeCounters;
		private readonly object activeCountersLock = new object();

		private CountersCollection countersCollection;
		private readonly object collectionLock = new object();

		public CountersInMemoryDao ()
		{
		}

		public void AddCounter(Counter counter)
		{
		}

		public void SetCountersCollection(CountersCollection countersCollection)
		{
		}

		public void WipeCountersCollection() 
		{
		}

		public void WipeAll()
		{
		}
	}
}
