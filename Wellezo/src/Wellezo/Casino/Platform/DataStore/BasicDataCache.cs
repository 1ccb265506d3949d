/*
 * Keyed cache that answers requests from stored data or, on a miss, asks the
 * UncachedRequestHandler once per key and answers everyone waiting when the result arrives.
 * One-shot request handlers are dropped after their answer, while subscription handlers stay and
 * hear every later update of their key. UpdateStoredData is the single path that stores a value
 * and fans it out, used both by outside callers and by retrieval results.
 */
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
		/// <summary>
		/// Per key, the combined delegate of one-shot requesters still waiting; the entry is
		/// removed once they are answered.
		/// </summary>
		private Dictionary<string, Delegate> requestEventHandlers;
		private Dictionary<string, Delegate> subscriptionNotifyEvents;

		private DataCachePolicy cachePolicy;
		/// <summary>
		/// Keys whose retrieval has started and not yet been answered, so a second miss on the same
		/// key starts no second retrieval.
		/// </summary>
		private List<string> requestsInFlight;

		public BasicDataCache()
		{
			this.Initialize();
		}

		public BasicDataCache (Dictionary<string, object> initialSource)
		{
			this.Initialize(initialSource);
		}

		public event DataRetreivalRequest UncachedRequestHandler;

		public void RequestAsync (string dataKey, DataRequestHandler handler)
		{
			if (this.dataStore.ContainsKey(dataKey))
			{
				handler(dataKey, this.dataStore[dataKey]);
				return;
			}
			// Registered before retrieval starts, so an answer the handler gives synchronously
			// still reaches this requester.
			this.requestEventHandlers[dataKey] = Delegate.Combine(this.Handlers(this.requestEventHandlers, dataKey), handler);
			this.RetreiveData(dataKey);
		}

		public void CancelRequest (string dataKey, DataRequestHandler handler)
		{
			this.requestEventHandlers[dataKey] = Delegate.Remove(this.Handlers(this.requestEventHandlers, dataKey), handler);
		}

		public void SubscribeAsync (string dataKey, DataRequestHandler handler)
		{
			// Subscribed before anything else, so a cached value or a synchronous retrieval
			// reaches the handler; with a cached value it is called now and again on each update.
			this.subscriptionNotifyEvents[dataKey] = Delegate.Combine(this.Handlers(this.subscriptionNotifyEvents, dataKey), handler);
			if (this.dataStore.ContainsKey(dataKey))
			{
				handler(dataKey, this.dataStore[dataKey]);
			}
			else
			{
				this.RetreiveData(dataKey);
			}
		}

		public void Unsubscribe (string dataKey, DataRequestHandler handler)
		{
			this.subscriptionNotifyEvents[dataKey] = Delegate.Remove(this.Handlers(this.subscriptionNotifyEvents, dataKey), handler);
		}

		public void Initialize (Dictionary<string, object> initialSource = null)
		{
			this.dataStore = initialSource != null ? new Dictionary<string, object>(initialSource) : new Dictionary<string, object>();
			this.requestEventHandlers = new Dictionary<string, Delegate>();
			this.subscriptionNotifyEvents = new Dictionary<string, Delegate>();
			this.requestsInFlight = new List<string>();
		}

		public void SetCachePolicy (DataCachePolicy newPolicy)
		{
			this.cachePolicy = newPolicy;
		}

		public void UpdateStoredData (string dataKey, object data)
		{
			this.dataStore[dataKey] = data;
			this.AnswerPendingAndNotifySubscription(dataKey);
		}

		public void RemoveStoredData (string dataKey)
		{
			this.dataStore.Remove(dataKey);
		}

		public void RemoveAllStoredData ()
		{
			this.dataStore.Clear();
		}

		private void RetreiveData (string dataKey)
		{
			// With no handler set, a miss stays pending until someone calls UpdateStoredData for
			// the key.
			if (this.UncachedRequestHandler == null || this.requestsInFlight.Contains(dataKey))
			{
				return;
			}
			// Marked before the call, because a handler that answers synchronously removes the
			// mark inside it.
			this.requestsInFlight.Add(dataKey);
			this.UncachedRequestHandler(dataKey, this.PreocessRetreivalResult);
		}

		private void PreocessRetreivalResult (string dataKey, object data)
		{
			this.requestsInFlight.Remove(dataKey);
			this.UpdateStoredData(dataKey, data);
		}

		private void AnswerPendingRequests (string dataKey)
		{
			DataRequestHandler pending = this.Handlers(this.requestEventHandlers, dataKey) as DataRequestHandler;
			// Removed before invoking, so a requester that asks again from its callback is queued
			// anew instead of being answered twice.
			this.requestEventHandlers.Remove(dataKey);
			if (pending != null)
			{
				pending(dataKey, this.dataStore[dataKey]);
			}
		}

		private void AnswerPendingAndNotifySubscription (string dataKey)
		{
			// One-shot requesters are answered first, then the standing subscribers with the same
			// value.
			this.AnswerPendingRequests(dataKey);
			DataRequestHandler subscribers = this.Handlers(this.subscriptionNotifyEvents, dataKey) as DataRequestHandler;
			if (subscribers != null)
			{
				subscribers(dataKey, this.dataStore[dataKey]);
			}
		}

		private Delegate Handlers (Dictionary<string, Delegate> handlers, string dataKey)
		{
			Delegate found;
			return handlers.TryGetValue(dataKey, out found) ? found : null;
		}
	}
}
