using System.Collections.Generic;

namespace Wellezo.Core.ZLib
{
	public static class DictionaryExtensions
	{
		/// <summary>
		/// Adds the key or replaces its value.
		/// </summary>
		public static void Set<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue value)
		{
			dictionary[key] = value;
		}
	}
}
