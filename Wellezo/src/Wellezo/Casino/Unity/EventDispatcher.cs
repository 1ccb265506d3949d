using System;
using System.Collections.Generic;

namespace Wellezo.Casino.Unity
{
	/// <summary>
	/// Typed listeners: a listener is a delegate with one parameter, added under its delegate type;
	/// DispatchEvent hands the event to every listener whose parameter takes the event's type.
	/// </summary>
	public class EventDispatcher
	{
		private readonly Dictionary<Type, Delegate> listeners = new Dictionary<Type, Delegate>();
		private readonly Dictionary<EventId, EventIdHandler> listenersById = new Dictionary<EventId, EventIdHandler>();

		public delegate void EventIdHandler(object data);

		public void AddListener<T>(T listener) where T : class
		{
			Delegate current;
			listeners.TryGetValue(typeof(T), out current);
			listeners[typeof(T)] = Delegate.Combine(current, listener as Delegate);
		}

		public void RemoveListener<T>(T listener) where T : class
		{
			Delegate current;
			if (listeners.TryGetValue(typeof(T), out current))
			{
				listeners[typeof(T)] = Delegate.Remove(current, listener as Delegate);
			}
		}

		public void DispatchEvent<T>(T evt)
		{
			foreach (Delegate listener in new List<Delegate>(listeners.Values))
			{
				if (listener == null)
				{
					continue;
				}
				System.Reflection.ParameterInfo[] parameters = listener.Method.GetParameters();
				if (parameters.Length == 1 && parameters[0].ParameterType.IsInstanceOfType(evt))
				{
					listener.DynamicInvoke(evt);
				}
			}
		}

		/// <summary>
		/// Listeners by event name: DispatchEvent with the name hands its data to each of them.
		/// </summary>
		public void AddListener(EventId id, EventIdHandler listener)
		{
			EventIdHandler current;
			listenersById.TryGetValue(id, out current);
			listenersById[id] = current + listener;
		}

		public void RemoveListener(EventId id, EventIdHandler listener)
		{
			EventIdHandler current;
			if (listenersById.TryGetValue(id, out current))
			{
				listenersById[id] = current - listener;
			}
		}

		public void DispatchEvent(EventId id, object data)
		{
			EventIdHandler current;
			if (listenersById.TryGetValue(id, out current) && current != null)
			{
				current(data);
			}
		}
	}
}
