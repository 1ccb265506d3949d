using System.Collections.Generic;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity.UI.DynamicTable
{
	/// <summary>
	/// Allows for searching specific arguments in a given dictionary, based on a set of given key/value pairings, to filter out those dictionaries that don't fit the search criteria.
	/// </summary>
	public partial class SearchFilter : DynamicTableFilter
	{
		/// <summary>
		/// The collection of search entries that will be utilized to filter identified data sets.
		/// </summary>
		public List<FilterEntries> entries;

		/// <summary>
		/// How each key is searched, by key (set by SearchInput).
		/// </summary>
		public Dictionary<string, SearchInferenceData> searchData;

		/// <summary>
		/// Defines a collection of entries consisting of lookup criteria used to filter out search results.
		/// </summary>
		[System.Serializable]
		public struct FilterEntries
		{
			/// <summary>
			/// The key to look for within a given data set. This is a required value, as we should know what argument within the dictionary we're looking to search.
			/// </summary>
			public string key;

			/// <summary>
			/// The value to match within the data set. This is a required value that we use to execute the search based on whether there's a match.
			/// </summary>
			public string value;

			/// <summary>
			/// Whether or not the comparison of value should be case sensitive.
			/// </summary>
			public bool caseSensitive;
		}

		public void Reset()
		{
			entries = new List<FilterEntries>();
		}

		public void Inject(string key, string value)
		{
			SearchInferenceData inference = null;
			if (searchData != null)
			{
				searchData.TryGetValue(key, out inference);
			}
			entries.Add(new FilterEntries { key = key, value = value, caseSensitive = inference != null && inference.CaseSensitive });
		}

		/// <summary>
		/// A dictionary passes when there is nothing to search for, or when one searched key holds the value
		/// (or is missing from it, where that key's search data says to add such rows).
		/// </summary>
		protected override bool Filter(CheckableDictionary dict)
		{
			foreach (FilterEntries entry in entries)
			{
				object found;
				SearchInferenceData inference;
				if (!dict.ContainsKey(entry.key) && searchData != null && searchData.TryGetValue(entry.key, out inference) && inference.AddIfDoesnExist)
				{
					return true;
				}
				if (dict.TryGetValue(entry.key, out found) && found != null
					&& found.ToString().IndexOf(entry.value, entry.caseSensitive ? System.StringComparison.Ordinal : System.StringComparison.OrdinalIgnoreCase) >= 0)
				{
					return true;
				}
			}
			return entries.Count == 0;
		}
	}
}
