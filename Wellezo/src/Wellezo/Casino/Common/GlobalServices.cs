using System.Collections.Generic;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Common
{
	/// <summary>
	/// The game's named game events that views send and features or other views listen to: a listener added under
	/// an event's name gets each one sent under it, with the object that sent it and its data.
	/// </summary>
	public class GlobalServices
	{
		public const string SenderKey = "sender";
		public const string ScreenKey = "screen";
		public const string DataKey = "data";

		public delegate void GameEventHandler(string name, CheckableDictionary data);

		private static GlobalServices instance;

		private readonly Dictionary<string, GameEventHandler> listeners = new Dictionary<string, GameEventHandler>();

		public static GlobalServices Instance
		{
			get { return instance ?? (instance = new GlobalServices()); }
		}

		public void AddGameEvent(string name, GameEventHandler listener)
		{
			GameEventHandler current;
			listeners.TryGetValue(name, out current);
			listeners[name] = current + listener;
		}

		public void RemoveGameEvent(string name, GameEventHandler listener)
		{
			GameEventHandler current;
			if (listeners.TryGetValue(name, out current))
			{
				listeners[name] = current - listener;
			}
		}

		public void SendGameEvent(string name, UnityEngine.Object sender, object data)
		{
			SendGameEvent(name, sender, null, data);
		}

		public void SendGameEvent(string name, UnityEngine.Object sender, UnityEngine.Object screen, object data)
		{
			GameEventHandler listener;
			if (listeners.TryGetValue(name, out listener) && listener != null)
			{
				CheckableDictionary eventData = new CheckableDictionary();
				eventData.Add(SenderKey, sender);
				eventData.Add(ScreenKey, screen);
				eventData.Add(DataKey, data);
				listener(name, eventData);
			}
		}
	}
}
