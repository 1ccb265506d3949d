using System;
using System.Collections.Generic;

namespace Wellezo.Casino.Platform.DataStore
{
	public class BasicDataCache
	{
		public delegate void DataRequestHandler(string dataKey, object data);
		public delegate void DataRetreivalHandler(string dataKey, object data);
		public delegate void DataRetreivalRequest(string dataKey, DataRetreivalHandler handler);

		private Dictionary<string, object> dataStore;
		private Dictionary<string, Delegate> requestEventHandlers;
		private Dictionary<string, Delegate> subscriptionNotifyEvents;

		private DataCachePolicy cachePolicy;
		private List<string> requestsInFlight;

		public BasicDataCache()
		{
		}

		public BasicDataCache (Dictionary<string, object> initialSource)
		{
		}

		public event DataRetreivalRequest UncachedRequestHandler;

		public void RequestAsync (string dataKey, DataRequestHandler handler)
		{
		}

		public void CancelRequest (string dataKey, DataRequestHandler handler)
		{
		}

		public void SubscribeAsync (string dataKey, DataRequestHandler handler)
		{
		}

		public void Unsubscribe (string dataKey, DataRequestHandler handler)
		{
		}

		public void Initialize (Dictionary<string, object> initialSource = null)
		{
		}

		public void SetCachePolicy (DataCachePolicy newPolicy)
		{
		}

		public void UpdateStoredData (string dataKey, object data)
		{
		}

		public void RemoveStoredData (string dataKey)
		{
		}

		public void RemoveAllStoredData ()
		{
		}

		private void RetreiveData (string dataKey)
		{
		}

		private void PreocessRetreivalResult (string dataKey, object data)
		{
		}

		private void AnswerPendingRequests (string dataKey)
		{
		}

		private void AnswerPendingAndNotifySubscription (string dataKey)
		{
		}
	}
}
