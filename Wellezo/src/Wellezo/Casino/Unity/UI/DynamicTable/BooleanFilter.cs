using System.Collections.Generic;

using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity.UI.DynamicTable
{
	public partial class BooleanFilter : DynamicTableFilter
	{
		/// <summary>
		/// The collection of filter entries that will be used to decide
		/// how to filter the dictionaries.
		/// </summary>
		public List<FilterEntries> entries;

		/// <summary>
		/// Defines a collection of entries consisting of key and value
		/// pairs, which are used in the filtering of dictionaries.
		/// </summary>
		[System.Serializable]
		public struct FilterEntries
		{
			/// <summary>
			/// The key to look up within a dictionary. If the key isn't present,
			/// we should by default filter the dictionary out.
			/// </summary>
			public string key;

			/// <summary>
			/// The value for a given key to match against. If the boolean
			/// values equal one another, we will allow the dictionary through the filter.
			/// </summary>
			public bool value;

			/// <summary>
			/// If this value is true, its value will be taken as what we should compare
			/// for throughput into the next stage of the processing chain. As far as equality
			/// is concerned, if the value isn't defined, or is not a bool, we should default to
			/// false as what the bool value should be instead.
			/// </summary>
			public bool useTrueForNonBoolValues;
			
			/// <summary>
			/// By default, filtering a dictionary out when it doesn't have a particular key is 
			/// done; however, in certain cases, we will want to ignore the key instead.
			/// Example: IsNew bool filter, if true filter out the dictionary; in the case where 
			/// the dictionary doesn't define a key, by default setting this value to true for
			/// this FilterEntry will mean that we won't filter the dictionary because we don't
			/// have key that we need to filter with, effectively ignoring it for this
			/// particular filter.
			/// </summary>
			public bool useFalseForNoKey;
		}

		protected override bool Filter(CheckableDictionary dict)
		{
			foreach (FilterEntries entry in entries)
			{
				object found;
				if (!dict.TryGetValue(entry.key, out found))
				{
					if (entry.useFalseForNoKey)
					{
						continue;
					}
					return false;
				}
				bool value = found is bool ? (bool)found : entry.useTrueForNonBoolValues;
				if (value != entry.value)
				{
					return false;
				}
			}
			return true;
		}
	}
}
