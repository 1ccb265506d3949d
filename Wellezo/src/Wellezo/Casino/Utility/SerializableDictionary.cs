using System;
using System.Collections.Generic;

namespace Wellezo.Casino.Utility
{
	/// <summary>
	/// A dictionary of data kept as it was received (a table's entry), read by typed key.
	/// </summary>
	public class SerializableDictionary : CheckableDictionary
	{
		public SerializableDictionary()
		{
		}

		public SerializableDictionary(Dictionary<string, object> data) : base(data)
		{
		}

		public int GetInt(string key, int defaultValue)
		{
			object value;
			return this.TryGetValue(key, out value) && value != null ? Convert.ToInt32(value) : defaultValue;
		}
	}

	public static class HashUtil
	{
		/// <summary>
		/// The dictionary held under the key, or null.
		/// </summary>
		public static SerializableDictionary GetDictionary(CheckableDictionary data, string key)
		{
			object value;
			if (data == null || key == null || !data.TryGetValue(key, out value))
			{
				return null;
			}
			IDictionary<string, object> entries = value is CheckableDictionary ? (Dictionary<string, object>)(CheckableDictionary)value : value as IDictionary<string, object>;
			return entries == null ? null : new SerializableDictionary(new Dictionary<string, object>(entries));
		}
	}
}
