using System.Collections.Generic;
using System.Linq;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity.UI.DynamicTable
{
    /// <summary>
    /// The DynamicTableFilter operates upon a collection of data dictionaries, using the defined abstract method to filter them based on specified criteria.
    /// </summary>
    public abstract class DynamicTableFilter : DynamicTableDataProcessor
    {
		/// <summary>
		/// Used to determine whether the filter result is positive or negative.
		/// </summary>
		public bool reverseFilter = false;

		/// <summary>
		/// Filter the specified dict. Must be implemented in child classes.
		/// </summary>
		/// <param name="dict">Dict to consider when filtering.</param>
		protected abstract bool Filter(Wellezo.Casino.Utility.CheckableDictionary dict);

		public override IEnumerable<CheckableDictionary> Apply<T>(T dicts)
		{
			return dicts.Where(dict => Filter(dict) != reverseFilter).ToList();
		}
	}
}
