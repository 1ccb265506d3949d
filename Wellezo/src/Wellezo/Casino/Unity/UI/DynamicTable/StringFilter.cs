using System.Collections.Generic;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity.UI.DynamicTable
{
	/// <summary>
	/// Allows for searching specific arguments in a given dictionary, based on a set of given key/value pairings, to filter out those dictionaries that don't fit the search criteria.
	/// </summary>
	public partial class StringFilter : DynamicTableFilter
	{
		/// <summary>
		/// The collection of search entries that will be utilized to filter identified data sets.
		/// </summary>
		public List<FilterEntries> entries;
		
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

		protected override bool Filter(CheckableDictionary dict)
		{
			foreach (FilterEntries entry in entries)
			{
				object found;
				if (!dict.TryGetValue(entry.key, out found) || found == null
					|| !string.Equals(found.ToString(), entry.value, entry.caseSensitive ? System.StringComparison.Ordinal : System.StringComparison.OrdinalIgnoreCase))
				{
					return false;
				}
			}
			return true;
		}
	}
}
