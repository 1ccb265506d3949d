/*
 * Keeps a cache of tracking events keyed by event code, guarded by one lock, and records each
 * change in eventsHaveChanged. Adding and updating both overwrite the entry for a code, so the
 * cache holds at most one event per code. wipeAll deletes the current and unsent event files but
 * leaves the in-memory cache as it is.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Economy
{
	public class TrackingEventFileDao : TrackingEventDataAccessObject
	{
		private readonly object eventLock = new object();
		private Dictionary<string, TrackingEvent> eventsCached = new Dictionary<string, TrackingEvent>();
		private bool eventsHaveChanged;

		public TrackingEventFileDao ()
		{
		}

		public void wipeAll()
		{
			ConfigurationDataFileDao.DeleteFile(FileUtil.DatabaseType.CurrentEvents);
			ConfigurationDataFileDao.DeleteFile(FileUtil.DatabaseType.UnsentEvents);
		}

		public void DeleteEventsFromQueue(List<TrackingEvent> events)
		{
			// RemoveEventFromQueue takes eventLock again while it is already held here. C#
			// monitors are reentrant, so the same thread does not deadlock.
			lock (eventLock) {
				foreach (TrackingEvent current in events) {
					RemoveEventFromQueue(current);
				}
				eventsHaveChanged = true;
			}
		}

		private void RemoveEventFromQueue(TrackingEvent current)
		{
			lock (eventLock) {
				// Removing a code that is not cached does nothing, yet the changed flag is still
				// set.
				eventsCached.Remove(current.eventCode);
				eventsHaveChanged = true;
			}
		}

		public void AddEventToQueue(TrackingEvent current)
		{
			lock (eventLock) {
				// A null eventCode throws, because Dictionary rejects null keys.
				eventsCached[current.eventCode] = current;
				eventsHaveChanged = true;
			}
		}

		public void UpdateEventInQueue(TrackingEvent current)
		{
			lock (eventLock) {
				eventsCached[current.eventCode] = current;
				eventsHaveChanged = true;
			}
		}

		public void DeleteAllEvents()
		{
			lock (eventLock) {
				// Swaps in a new empty dictionary rather than clearing the existing one.
				eventsCached = new Dictionary<string, TrackingEvent>();
				eventsHaveChanged = true;
			}
		}

		private void WriteEventsToFile(Dictionary<string, TrackingEvent> events, FileUtil.DatabaseType dbType)
		{
		}
	}
}
