using System.Collections;
using System.Collections.Generic;

namespace Wellezo.Casino.Utility
{
	/// <summary>
	/// Reading the plain values of a server answer.
	/// </summary>
	public static class ModelUtils
	{
		/// <summary>
		/// A list or dictionary of the answer as the plain List&lt;object&gt; / Dictionary&lt;string, object&gt; forms.
		/// </summary>
		public static object ParseGenericDictionaryObj(object obj)
		{
			if (obj is CheckableDictionary checkable)
				obj = (Dictionary<string, object>)checkable;
			if (obj is CheckableList checkableList)
				obj = checkableList.entries;
			if (obj is IDictionary dictionary)
			{
				var result = new Dictionary<string, object>();
				foreach (DictionaryEntry entry in dictionary)
					result[entry.Key.ToString()] = ParseGenericDictionaryObj(entry.Value);
				return result;
			}
			if (obj is IList list)
			{
				var result = new List<object>();
				foreach (object item in list)
					result.Add(ParseGenericDictionaryObj(item));
				return result;
			}
			return obj;
		}

		public static string GetStringFromDictionary(Dictionary<string, object> dictionary, string key, string defaultValue)
		{
			object value;
			return dictionary != null && dictionary.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}
	}
}
