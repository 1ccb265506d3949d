/*
 * Keeps levers as a string-to-object map, set one at a time or cleared by name prefix.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Wellezo.Casino
{
	public class Configuration
	{
		private Dictionary<string, object> entries;

		public Configuration()
		{
			this.entries = new Dictionary<string, object>();
		}

		/// <summary>
		/// value defaults to null, so Set("x") passes null as its value.
		/// </summary>
		public void Set(string lever, object value = null)
		{
			this.entries[lever] = value;
		}

		public Dictionary<string, object> GetLeversStartingWithPrefix(string prefix)
		{
			Dictionary<string, object> levers = new Dictionary<string, object>();
			foreach (KeyValuePair<string, object> lever in this.entries)
			{
				if (lever.Key.StartsWith(prefix, StringComparison.Ordinal))
				{
					levers.Add(lever.Key, lever.Value);
				}
			}
			return levers;
		}

		public void ClearLeversStartingWithPrefix(string prefix)
		{
			foreach (string lever in new List<string>(this.entries.Keys))
			{
				if (lever.StartsWith(prefix, StringComparison.Ordinal))
				{
					this.entries.Remove(lever);
				}
			}
		}

		/// <summary>
		/// The lever's value as a T (levers from the server come as strings), or defaultValue when
		/// the lever is absent, has no value, or does not read as a T.
		/// </summary>
		public T Get<T>(string lever, T defaultValue)
		{
			object value;
			if (!this.entries.TryGetValue(lever, out value) || value == null)
			{
				return defaultValue;
			}
			if (value is T)
			{
				return (T)value;
			}
			try
			{
				return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
			}
			catch (FormatException)
			{
				return defaultValue;
			}
			catch (InvalidCastException)
			{
				return defaultValue;
			}
		}
	}
}
