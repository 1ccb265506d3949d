/*
 * Pools tracking items under a lock and sends them in batches, with at most one request in flight,
 * from a coroutine loop that each successful response restarts. Start and app resume load items
 * saved in GameStorage into the pool, then start the loop; app pause writes the fresh pooled items
 * to storage and marks any in-flight request as discarded. A failed response puts the request's
 * items back in the pool and stores them, and does not restart the loop. SaveToDisk and
 * RestoreFromDisk both call StopAllCoroutines, so any batch loop stops whenever either runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Wellezo.Core.Util;
using Wellezo.Casino.Storage;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Tracking.ZTrack.Unity
{
	public partial class ZTrackDispatcher : BehaviorSingleton<ZTrackDispatcher>, IZTrackDispatcher
	{
		/// <summary>
		/// Raised by OnResponseFailure when a failed response's error code is 408, the HTTP
		/// request-timeout status.
		/// </summary>
		public delegate void ZTrackTimeoutHandler();

		public const string LogChannel = "ZTrackDispatcher";
		
		/// <summary>
		/// SaveToDisk overwrites this GameStorage entry; RestoreFromDisk reads it and deletes it
		/// after a complete load.
		/// </summary>
		private const string StorageKey = "ztrackItems";
		private const int EmptyCount = 0;
		/// <summary>
		/// Used as the last error code before any response has arrived.
		/// </summary>
		private const int ErrorItemCount = -1;

		public ZTrackTimeoutHandler onRequestTimeout;
		
		private ZTrackDispatcherConfiguration configuration;

		private object poolLock;
		private List<ZTrackItem> itemPool;

		/// <summary>
		/// True between OnAppPaused and OnAppResumed, so a response arriving during that time takes
		/// the discarded branch of OnZTrackResponse.
		/// </summary>
		private bool discardedLastRequest;
		/// <summary>
		/// Non-null while a batch awaits its response; the batch loop exits when it finds one set.
		/// </summary>
		private ZTrackRequest inflightRequest;

		/// <summary>
		/// The size of the current batch, used only in the response log lines.
		/// </summary>
		private int remainingSentItemCount;
		private bool wasLastResponseSuccessful;
		private int lastResponseErrorCode;
		
		public ZTrackDispatcher() : base()
		{
			this.configuration = new ZTrackDispatcherConfiguration();
			this.poolLock = new object();
			// Starts with the configuration's default capacity; UpdatePoolCapacity resizes it
			// later.
			this.itemPool = new List<ZTrackItem>(this.configuration.poolCapacity);
			
			
			this.discardedLastRequest = false;
			this.inflightRequest = null;
			
			this.remainingSentItemCount = 0;
			this.wasLastResponseSuccessful = true;
			this.lastResponseErrorCode = ErrorItemCount;
		}

		#region MonoBehaviour
		
		protected void Awake()
		{
			base.Awake();
			// Keeps the dispatcher, its pool and any in-flight request alive across scene loads.
			DontDestroyOnLoad(gameObject);
			this.hideFlags = HideFlags.DontSave;
		}
		
		protected void Start()
		{
			SparseEventCollector.CollectEvent("network_ztrack_dispatcher_start");
			
			Log.Info("ZTrackDispatcher started");

			// The items stored when the last run stopped are sent in this one.
			this.RestoreFromDisk(true);
			// Started after the restore, because RestoreFromDisk stops all coroutines and would
			// end a loop started before it.
			this.StartCoroutine(this.ProcessItemsFromPool());
		}
		
		protected void OnDestroy()
		{
			Log.Info("ZTrackDispatcher destroyed");
		}
		
		public void OnAppPaused()
		{
			SparseEventCollector.CollectEvent("network_ztrack_dispatcher_app_paused");

			this.discardedLastRequest = true;
			// Pausing removes the stored items from the pool and stops the batch loop until
			// resume.
			this.SaveToDisk(true);
		}

		public void OnAppResumed()
		{
			SparseEventCollector.CollectEvent("network_ztrack_dispatcher_app_resumed");

			// Restores before the flag is cleared and the loop starts, since the restore stops all
			// coroutines.
			this.RestoreFromDisk(true);
			this.discardedLastRequest = false;
			this.StartCoroutine(this.ProcessItemsFromPool());
		}
		
		#endregion

		public void UpdateConfiguration()
		{
			SparseEventCollector.CollectEvent("network_ztrack_dispatcher_update_configuration_start");

			Log.Info("Updating configuration from levers");

			this.configuration.UpdateFromLevers();

			// Trims the pool to whatever capacity the levers just set.
			this.UpdatePoolCapacity();

			SparseEventCollector.CollectEvent("network_ztrack_dispatcher_update_configuration_end");
		}
		
		private void SaveToDisk(bool isPausing)
		{
			SparseEventCollector.CollectEvent("network_ztrack_dispatcher_save_to_disk_start");

			// Stops the batch loop so it cannot take items out of the pool while they are being
			// written.
			this.StopAllCoroutines();

			Log.Info("Saving to disk with updated hashing (isPausing: " + isPausing + ")");

			lock (this.poolLock)
			{
				// Oldest first by requestTime, so when the storage cap applies the oldest fresh
				// items are the ones kept.
				this.itemPool.Sort(((x, y) => x.requestTime.CompareTo(y.requestTime)));

				List<string> trimmedKeys = new List<string>();
				List<string> trimmedValues = new List<string>();
				
				int maximumItemCount = Math.Min(this.itemPool.Count, this.configuration.maxItemCountStorage);
				int itemIndex = 0;
				// Stale items are skipped but still advance itemIndex. Example: pool of 300,
				// storage cap 200, 10 stale among the first 210: the loop ends with 200 kept and
				// itemIndex 210.
				for (; itemIndex < this.itemPool.Count && trimmedKeys.Count < maximumItemCount; ++itemIndex)
				{
					ZTrackItem item = this.itemPool[itemIndex];
					if (item.lapsedTimeInSeconds < this.configuration.lapsedTimeThresholdInSeconds)
					{
						// Keys and values are written as separate JSON strings; the same index in
						// both lists pairs them.
						trimmedKeys.Add(LitJson.JsonMapper.ToJson(item.ZTrackKeys));
						trimmedValues.Add(LitJson.JsonMapper.ToJson(item.ZTrackValues));
					}
				}
				
				// With nothing fresh, nothing is written, so an earlier stored value stays, and
				// the pool is not trimmed even when pausing.
				if (trimmedKeys.Count == EmptyCount)
				{
					Log.Info("No tracking data to save");
					
					SparseEventCollector.CollectEvent("network_ztrack_dispatcher_save_to_disk_end");
					return;
				}

				if (trimmedKeys.Count != trimmedValues.Count)
				{
					Log.Error("Mismatch in tracking data count. Number of keys: " + trimmedKeys.Count +
					          " and values: " + trimmedValues.Count);
					
					SparseEventCollector.CollectEvent("network_ztrack_dispatcher_save_to_disk_end");
					return;
				}
				
				using (DisposableDictionary<string, object> dictionary = new DisposableDictionary<string, object>())
				{
					dictionary["trimmed_keys"] = trimmedKeys;
					dictionary["trimmed_values"] = trimmedValues;

					using (MemoryStream stream = new MemoryStream())
					{
						dictionary.Save(stream);

						Log.Info("Saving " + trimmedKeys.Count + " tracking items");
						// Replaces whatever was stored under the key.
						GameStorage.StoreValue(StorageKey, stream.ToArray());
						if (isPausing)
						{
							// Removes every visited item, saved or stale, and leaves the unvisited
							// rest pooled; a non-pausing save keeps all items in memory as well as
							// on disk.
							this.itemPool.RemoveRange(0, itemIndex);
						}
					}
				}
			}
			
			SparseEventCollector.CollectEvent("network_ztrack_dispatcher_save_to_disk_end");
		}

		private void RestoreFromDisk(bool discardElapsedItems)
		{
			SparseEventCollector.CollectEvent("network_ztrack_dispatcher_restore_from_disk_start");

			Log.Info("Restore from disk (discard elapsed items: " + discardElapsedItems + ")");
			
			this.StopAllCoroutines();

			// A missing entry or one that is not a byte array gives null here.
			byte[] storedValues = GameStorage.GetValue(StorageKey) as byte[];
			if (storedValues == null)
			{
				Log.Info("Unable to locate valid data for key \"" + StorageKey + "\"");
				SparseEventCollector.CollectEvent("network_ztrack_dispatcher_restore_from_disk_end");
				return;
			}
			
			List<ZTrackItem> items = new List<ZTrackItem>();
			using (DisposableDictionary<string, object> dictionary = new DisposableDictionary<string, object>())
			{
				using (MemoryStream stream = new MemoryStream(storedValues))
				{
					dictionary.Load(stream);
				}

				// This and the checks below return before DeleteValue, so a rejected stored value
				// remains in storage.
				if (!dictionary.ContainsKey("trimmed_keys") ||
				    !dictionary.ContainsKey("trimmed_values"))
				{
					SparseEventCollector.CollectEvent("network_ztrack_dispatcher_restore_from_disk_end");
					return;
				}

				List<string> trimmedKeys = dictionary["trimmed_keys"] as List<string>;
				if (trimmedKeys == null)
				{
					Log.Error("Unable to locate valid keys in stored data");
					SparseEventCollector.CollectEvent("network_ztrack_dispatcher_restore_from_disk_end");
					return;
				}
				
				List<string> trimmedValues = dictionary["trimmed_values"] as List<string>;
				if (trimmedValues == null)
				{
					Log.Error("Unable to locate valid values in stored data");
					SparseEventCollector.CollectEvent("network_ztrack_dispatcher_restore_from_disk_end");
					return;
				}
				
				if (trimmedKeys.Count != trimmedValues.Count)
				{
					Log.Error("Mismatch in tracking data count. Number of keys: " + trimmedKeys.Count +
					          " and values: " + trimmedValues.Count);
					SparseEventCollector.CollectEvent("network_ztrack_dispatcher_restore_from_disk_end");
					return;
				}
				
				Log.Info("Loading " + trimmedKeys.Count + " tracking items");
				
				// Key JSON and value JSON are both loaded into the same ztrackData dictionary,
				// which then builds one item.
				for (int itemIndex = 0; itemIndex < trimmedKeys.Count; ++itemIndex)
				{
					Dictionary<string, object> ztrackData = new Dictionary<string, object>();
					
					using (DisposableDictionary<string, object> readMapper = new DisposableDictionary<string, object>(ztrackData))
					{
						using (MemoryStream keyReader = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(trimmedKeys[itemIndex])))
						{
							readMapper.Load(keyReader);
						}
						
						using (MemoryStream valueReader = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(trimmedValues[itemIndex])))
						{
							readMapper.Load(valueReader);
						}
					}

					items.Add(new ZTrackItem(ztrackData));
				}
			}
			
			lock (this.poolLock)
			{
				List<ZTrackItem> filteredItems = new List<ZTrackItem>();
				// Start and resume pass true and dispose stale items; the response handler passes
				// false and keeps every item.
				if (discardElapsedItems)
				{
					for (int itemIndex = 0; itemIndex < items.Count; ++itemIndex)
					{
						if (items[itemIndex].lapsedTimeInSeconds < this.configuration.lapsedTimeThresholdInSeconds)
						{
							filteredItems.Add(items[itemIndex]);
						}
						else
						{
							items[itemIndex].Dispose();
						}
					}
				}
				else
				{
					filteredItems = items;
				}
			
				this.itemPool.AddRange(filteredItems);
				// Keeps the pool oldest first after merging restored items with those already
				// pooled.
				this.itemPool.Sort((x, y) => x.requestTime.CompareTo(y.requestTime));
			
				Log.Info("Restored " + this.itemPool.Count + " tracking items");
			}
			
			// Deleting after a full load keeps the same items from being restored a second time.
			GameStorage.DeleteValue(StorageKey);
			
			SparseEventCollector.CollectEvent("network_ztrack_dispatcher_restore_from_disk_end");
		}

		/// <summary>
		/// Pools the item for the next batch; a full pool takes none.
		/// </summary>
		public bool DispatchZTrackItem(ZTrackItem item)
		{
			// Items whose key and value counts differ are refused, as saving relies on pairing
			// them.
			if (item == null || item.ZTrackKeys.Count != item.ZTrackValues.Count)
			{
				return false;
			}

			lock (this.poolLock)
			{
				// A full pool drops the new item and returns false to the caller.
				if (this.itemPool.Count >= this.configuration.poolCapacity)
				{
					Log.Warning("ZTrack pool is full, dropping an item");
					return false;
				}

				this.itemPool.Add(item);
			}

			return true;
		}

		/// <summary>
		/// Once a batch time has passed, sends the oldest pooled items (at most a batch of them) in one request,
		/// then waits for its response; while nothing is pooled, it waits another batch time.
		/// </summary>
		private IEnumerator ProcessItemsFromPool()
		{
			while (true)
			{
				// The wait comes first, so even the first batch leaves at least one batch time
				// after the loop starts.
				yield return new WaitForSeconds(this.configuration.batchTimeInSeconds);

				if (this.inflightRequest != null)
				{
					// Keeps a single request in flight; OnZTrackResponse starts a new loop after a
					// success.
					yield break;
				}

				List<ZTrackItem> batch;
				lock (this.poolLock)
				{
					// Uses the items' own default ordering, not the requestTime comparison used
					// elsewhere, before taking the first items.
					this.itemPool.Sort();
					// Example: 45 pooled with a batch maximum of 20 sends 20 and leaves 25.
					batch = this.itemPool.GetRange(0, Math.Min(this.itemPool.Count, this.configuration.maxItemCountPerBatch));
					this.itemPool.RemoveRange(0, batch.Count);
				}

				if (batch.Count > EmptyCount)
				{
					this.remainingSentItemCount = batch.Count;
					this.inflightRequest = new ZTrackRequest(batch);
					this.inflightRequest.Send(this.OnZTrackResponse);
					// The loop ends once a request is sent; an empty pool instead waits another
					// batch time.
					yield break;
				}
			}
		}

		private void UpdatePoolCapacity()
		{
			SparseEventCollector.CollectEvent("network_ztrack_dispatcher_update_pool_capacity_start");

			Log.Info("Updating pool capacity to: " + this.configuration.poolCapacity);

			lock (this.poolLock)
			{
				// Removes the items at the end of the list past the new capacity. Example: 120
				// pooled, capacity 100 drops the last 20.
				if (this.itemPool.Count > this.configuration.poolCapacity)
				{
					this.itemPool.RemoveRange(this.configuration.poolCapacity,
						this.itemPool.Count - this.configuration.poolCapacity);
				}
			
				// Set only after trimming, because a List capacity below its Count throws
				// ArgumentOutOfRangeException.
				this.itemPool.Capacity = this.configuration.poolCapacity;
			}
			
			SparseEventCollector.CollectEvent("network_ztrack_dispatcher_update_pool_capacity_end");
		}

		private void OnZTrackResponse(bool success, int errorCode, byte[] rawData)
		{
			SparseEventCollector.CollectEvent("network_ztrack_dispatcher_on_ztrack_response_start");

			Log.Info("Last ZTrack response; success: " + success + ", errorCode: " + errorCode);
			
			this.wasLastResponseSuccessful = success;
			this.lastResponseErrorCode = errorCode;
			
			if (this.wasLastResponseSuccessful)
			{
				this.OnResponseSuccess();
			}
			else
			{
				this.OnResponseFailure(errorCode);
			}
			
			// Normal path: the pool was not saved away while this request was in flight.
			if (!this.discardedLastRequest)
			{
				if (this.wasLastResponseSuccessful)
				{
					Log.Info("Successfully sent " + this.remainingSentItemCount + " items");
					
					this.inflightRequest.Dispose();
					this.inflightRequest = null;
				}
				else
				{
					Log.Info("Failed to send " + this.remainingSentItemCount + " items, re-queueing");
					
					lock (this.poolLock)
					{
						// The failed items go back into the pool oldest first, and are cleared
						// from the request before it is disposed, so only the pool holds them.
						this.itemPool.AddRange(this.inflightRequest.ztrackItems);
						this.itemPool.Sort((x, y) => x.requestTime.CompareTo(y.requestTime));
						
						this.inflightRequest.ztrackItems.Clear();
						this.inflightRequest.Dispose();
						this.inflightRequest = null;
						
						// Runs inside the lock, which is reentrant for this thread; this save
						// keeps the items pooled and stops any coroutine.
						this.SaveToDisk(false);
					}
				}
			}
			else
			{
				lock (this.poolLock)
				{
					// The request failed during a pause: its items are merged with those the pause
					// stored, and the combined set is stored again and removed from the pool.
					if (!this.wasLastResponseSuccessful)
					{
						this.itemPool.AddRange(this.inflightRequest.ztrackItems);
						this.inflightRequest.ztrackItems.Clear();
						this.RestoreFromDisk(false);
						this.SaveToDisk(true);
					}
					this.inflightRequest.Dispose();
					this.inflightRequest = null;
				}
			}
			
			if (this.wasLastResponseSuccessful)
			{
				// Only a success restarts the batch loop.
				this.StartCoroutine(this.ProcessItemsFromPool());
			}
			
			SparseEventCollector.CollectEvent("network_ztrack_dispatcher_on_ztrack_response_end");
		}

		private void OnResponseSuccess()
		{
			SparseEventCollector.CollectEvent("network_ztrack_dispatcher_on_response_success_start");

			SparseEventCollector.CollectEvent("network_ztrack_dispatcher_on_response_success_end");
		}

		private void OnResponseFailure(int errorCode)
		{
			SparseEventCollector.CollectEvent("network_ztrack_dispatcher_on_response_failure_start");

			// Fires the timeout handler only when the error code is the HTTP 408 status and a
			// handler is set.
			if (this.onRequestTimeout != null &&
			    errorCode == (int)System.Net.HttpStatusCode.RequestTimeout)
			{
				this.onRequestTimeout();
			}
			
			SparseEventCollector.CollectEvent("network_ztrack_dispatcher_on_response_failure_end");
		}
	}
}
