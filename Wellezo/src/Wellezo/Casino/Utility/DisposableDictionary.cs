using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using LitJson;

namespace Wellezo.Casino.Utility
{
	/// <summary>
	/// A dictionary for a using block, read from and written to a stream as JSON. Made on a given dictionary, it
	/// fills that one: a JSON object adds its entries, and a JSON array of keys followed by one of values adds
	/// them in pairs. An array read by itself stands as a list (a list of strings when all are strings).
	/// </summary>
	public class DisposableDictionary<TKey, TValue> : IDisposable
	{
		private IDictionary<TKey, TValue> entries;
		private List<object> pendingKeys;

		public DisposableDictionary() : this(new Dictionary<TKey, TValue>())
		{
		}

		public DisposableDictionary(IDictionary<TKey, TValue> entries)
		{
			this.entries = entries;
		}

		public TValue this[TKey key]
		{
			get { return this.entries[key]; }
			set { this.entries[key] = value; }
		}

		public bool ContainsKey(TKey key)
		{
			return this.entries.ContainsKey(key);
		}

		public void Save(Stream stream)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(JsonMapper.ToJson(this.entries));
			stream.Write(bytes, 0, bytes.Length);
		}

		public void Load(Stream stream)
		{
			JsonData data = JsonMapper.ToObject(new StreamReader(stream, Encoding.UTF8).ReadToEnd());
			if (data.IsArray && this.pendingKeys == null)
			{
				this.pendingKeys = (List<object>)ToValue(data, false);
				return;
			}
			if (data.IsArray)
			{
				for (int index = 0; index < this.pendingKeys.Count && index < data.Count; index++)
				{
					this.entries[(TKey)this.pendingKeys[index]] = (TValue)ToValue(data[index], true);
				}
				this.pendingKeys = null;
				return;
			}
			foreach (string key in data.Keys)
			{
				this.entries[(TKey)(object)key] = (TValue)ToValue(data[key], true);
			}
		}

		public void Dispose()
		{
			this.entries = null;
			this.pendingKeys = null;
		}

		private static object ToValue(JsonData data, bool typedLists)
		{
			if (data == null)
			{
				return null;
			}
			switch (data.GetJsonType())
			{
				case JsonType.Object:
					Dictionary<string, object> map = new Dictionary<string, object>();
					foreach (string key in data.Keys)
					{
						map[key] = ToValue(data[key], typedLists);
					}
					return map;
				case JsonType.Array:
					List<object> list = new List<object>();
					bool allStrings = true;
					for (int index = 0; index < data.Count; index++)
					{
						list.Add(ToValue(data[index], typedLists));
						allStrings &= data[index] != null && data[index].IsString;
					}
					return (typedLists && allStrings) ? (object)list.ConvertAll(item => (string)item) : list;
				case JsonType.String:
					return (string)data;
				case JsonType.Int:
					return (int)data;
				case JsonType.Long:
					return (long)data;
				case JsonType.Double:
					return (double)data;
				case JsonType.Boolean:
					return (bool)data;
				default:
					return null;
			}
		}
	}
}
