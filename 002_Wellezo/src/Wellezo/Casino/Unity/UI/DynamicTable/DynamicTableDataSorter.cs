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
	}
}
