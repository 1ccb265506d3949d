/*
 * The app's named events: listeners are kept under an event's name until they are removed.
 */
using System;
using System.Collections.Generic;

namespace Wellezo.Casino
{
	public class EventManager
	{
		private readonly Dictionary<string, Delegate> listeners = new Dictionary<string, Delegate>();

		public void AddListener(string eventName, Action<long, long> listener)
		{
			lock (this.listeners)
			{
				Delegate current;
				this.listeners.TryGetValue(eventName, out current);
				this.listeners[eventName] = Delegate.Combine(current, listener);
			}
		}

		public void RemoveListener(string eventName, Action<long, long> listener)
		{
			lock (this.listeners)
			{
				Delegate current;
				if (this.listeners.TryGetValue(eventName, out current))
				{
					this.listeners[eventName] = Delegate.Remove(current, listener);
				}
			}
		}
	}
}
