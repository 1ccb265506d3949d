/*
 * Holds queued tracking events in memory, keyed by event code under one lock. Adding and updating
 * are the same overwrite, so each code maps to its latest event. Batch add and delete take the
 * lock once around the loop and the per-event calls re-enter it, so no other thread interleaves
 * within a batch.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Economy
{
	public class TrackingEventInMemoryDao : TrackingEventDataAccessObject
	{
		private const string LOG_TAG = "TRACKING_EVENT_IN_MEMORY_DAO";
		private Dictionary<string, TrackingEvent> eventQueue = new Dictionary<string, TrackingEvent>();

		private readonly object eventQueueLock = new object();

		public TrackingEventInMemoryDao ()
		{
		}

		public void wipeAll()
		{
		}

		public void AddEventsToQueue(List<TrackingEvent> events)
		{
			lock (eventQueueLock) {
				foreach (TrackingEvent current in events) {
					AddEventToQueue(current);
				}
			}
		}

		public void AddEventToQueue(TrackingEvent currentEvent)
		{
			lock (eventQueueLock) {
				eventQueue [currentEvent.eventCode] = currentEvent;
			}
		}

		public void UpdateEventInQueue(TrackingEvent currentEvent)
		{
			lock (eventQueueLock) {
				eventQueue [currentEvent.eventCode] = currentEvent;
			}
		}

		private void DeleteEventFromQueue(string eventCode)
		{
			lock (eventQueueLock) {
				eventQueue.Remove (eventCode);
			}
		}

		private void DeleteEventFromQueue(TrackingEvent currentEvent)
		{
			// Matching is by event code alone, so a different object with the same code still
			// removes the queued entry.
			DeleteEventFromQueue (currentEvent.eventCode);
		}

		public void DeleteEventsFromQueue(List<TrackingEvent> events)
		{
			lock (eventQueueLock) {
				foreach (TrackingEvent current in events) {
					DeleteEventFromQueue (current);
				}
			}
		}
	}
}
