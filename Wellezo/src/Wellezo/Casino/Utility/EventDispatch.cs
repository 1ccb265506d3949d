using System.Collections.Generic;
using UnityEngine;

namespace Wellezo.Casino.Utility
{
	/// <summary>
	/// Interest in events by name: the components that registered for a name, until they unregister.
	/// </summary>
	public static class EventDispatch
	{
		private static readonly Dictionary<string, List<Component>> interests = new Dictionary<string, List<Component>>();

		public static void RegisterInterest(string eventName, Component listener)
		{
			List<Component> listeners;
			if (!interests.TryGetValue(eventName, out listeners))
			{
				listeners = new List<Component>();
				interests[eventName] = listeners;
			}
			listeners.Add(listener);
		}

		public static void UnregisterInterest(string eventName, Component listener)
		{
			List<Component> listeners;
			if (interests.TryGetValue(eventName, out listeners))
			{
				listeners.Remove(listener);
			}
		}
	}
}
