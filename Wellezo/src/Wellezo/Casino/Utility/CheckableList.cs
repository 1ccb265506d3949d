/*
 * Wraps a list of parsed values, such as a JSON array, with indexed access, a search for a
 * dictionary entry by key and value, and JSON output through CheckableDictionary's value writer.
 */
using System.Collections;
using System.Collections.Generic;
using Wellezo.Core.Util;
using LitJson;

namespace Wellezo.Casino.Utility
{
	public class CheckableList
	{
		private const string LogChannel = "CheckableList";
		/// <summary>
		/// Shared with the caller rather than copied, and null until Init, so Count and the indexer
		/// need Init to have run first.
		/// </summary>
		internal IList<object> entries;
		
		public CheckableList() {}
	
		public CheckableList(IList<object> data)
		{
			Init(data);
		}
	
		public void Init(IList<object> data)
		{
			entries = data;
		}

		public int Count
		{
			get { return entries.Count; }
		}

		public object this[int index]
		{
			get { return entries[index]; }
		}

		/// <summary>
		/// True when an entry is a dictionary whose value under key reads as value (a number
		/// matches whatever number type the parser gave it).
		/// </summary>
		public bool Contains(object value, string key)
		{
			foreach (object entry in entries)
			{
				CheckableDictionary dictionary;
				object found;
				object converted;
				// Entries that aren't dictionaries are skipped. The found value is converted to
				// the type of value before Equals, so a parsed long 5 matches an int 5, while a
				// null value matches only a stored null.
				if (CheckableDictionary.TryConvert(entry, out dictionary) && dictionary != null && dictionary.TryGetValue(key, out found)
					&& (value == null ? found == null : CheckableDictionary.TryConvert(found, value.GetType(), out converted) && value.Equals(converted)))
				{
					return true;
				}
			}
			return false;
		}

		public static List<string> IntToStringList(List<int> values)
		{
			// For example, 1 and 22 become "1" and "22".
			return values.ConvertAll(value => value.ToString());
		}

		public void ToJson(JsonWriter writer)
		{
			writer.WriteArrayStart();
			foreach (object entry in entries)
			{
				CheckableDictionary.WriteJsonValue(writer, entry);
			}
			writer.WriteArrayEnd();
		}
		#region Private Utilities

		private void Warn(string message, params object[] args)
		{
			Log.Warning(LogUtil.ChannelMessage(LogChannel, message, args));
		}
	
		private void Fail(string message, params object[] args)
		{
			Log.ExceptionCB(LogUtil.ChannelMessage(LogChannel, message, args));
		}
		#endregion
	}
}
