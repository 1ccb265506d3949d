using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity.UI.DynamicTable
{
	/// <summary>
	/// The DynamicTableDataSorter operates upon a collection of data dictionaries, sorting them by whatever means defined by the sorting sub-class.
	/// </summary>
	public abstract class DynamicTableDataSorter : DynamicTableDataProcessor
	{
		/// <summary>
		/// Whether the sorted data should be in natural or reverse order.
		/// </summary>
		public bool reverseOrder = false;

		/// <summary>
		/// Compare the specified dict1 and dict2. Must be implemented in child classes.
		/// </summary>
		/// <param name="dict1">First dictionary to compare.</param>
		/// <param name="dict2">Second dictionary to compare.</param>
		protected abstract int Compare(Wellezo.Casino.Utility.CheckableDictionary dict1, Wellezo.Casino.Utility.CheckableDictionary dict2);

		public override IEnumerable<CheckableDictionary> Apply<T>(T dicts)
		{
			List<CheckableDictionary> sorted = new List<CheckableDictionary>(dicts);
			sorted.Sort((dict1, dict2) => reverseOrder ? Compare(dict2, dict1) : Compare(dict1, dict2));
			return sorted;
		}
	}
}
