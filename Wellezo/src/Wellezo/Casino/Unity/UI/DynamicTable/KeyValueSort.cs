using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity.UI.DynamicTable
{
    /// <summary>
    /// Sorts a Key/Value data set on a named key. 
	/// By default the values must conform to IComparable and the first argument to CompareTo must be the dictionary that should rank higher.
	/// Boolean and numbers are good candidates for this sort. dictWhichContainsKeyGoesSecond can reverse the order if needed.
	/// To go beyond IComparable sort derive from this class and implement Compare.
    /// </summary>
    public partial class KeyValueSort : DynamicTableDataSorter
    {
		/// <summary>
		/// The name of the key to sort on.
		/// </summary>
		public string key;

		/// <summary>
		/// If the dictionary containing the key should rank lower, set this to true.
		/// </summary>
		public bool dictWhichContainsKeyGoesSecond = false;

		protected override int Compare(CheckableDictionary dict1, CheckableDictionary dict2)
		{
			object value1, value2;
			bool has1 = dict1.TryGetValue(key, out value1) && value1 != null;
			bool has2 = dict2.TryGetValue(key, out value2) && value2 != null;
			if (has1 != has2)
			{
				return (has1 != dictWhichContainsKeyGoesSecond) ? -1 : 1;
			}
			return has1 ? ((System.IComparable)value1).CompareTo(value2) : 0;
		}
	}
}
