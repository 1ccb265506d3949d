using System.Collections.Generic;

namespace Wellezo.Casino.Utility
{
	/// <summary>
	/// Hands a message with two arguments to the listeners added under its name.
	/// </summary>
	public static class Messenger<T, U>
	{
		public delegate void Callback(T first, U second);

		private static readonly Dictionary<string, Callback> listeners = new Dictionary<string, Callback>();

		public static void AddListener(string name, Callback listener)
		{
			Callback current;
			listeners.TryGetValue(name, out current);
			listeners[name] = current + listener;
		}

		public static void SendMessage(string name, T first, U second)
		{
			Callback listener;
			if (listeners.TryGetValue(name, out listener) && listener != null)
			{
				listener(first, second);
			}
		}
	}
}
