using System.Collections.Generic;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity.UI.DynamicTable
{
	/// <summary>
	/// The base functionality for data processing, which can take into consideration a priority order.
	/// </summary>
	public abstract class DynamicTableDataProcessor : Behavior
	{
		/// <summary>
		/// Used to determine the execution order of data processors. Lower priority (smaller value) is executed first.
		/// </summary>
		public int priority = 0;

		public virtual void OnEnable()
		{
		}

		/// <summary>
		/// Apply this data processor to a collection of CheckableDictionary. Must be implemented in child classes.
		/// </summary>
		/// <param name="dicts">Dicts.</param>
		/// <typeparam name="T">The don't need to specify the enumerable type since we can deduce it from the arg.</typeparam>
		public abstract IEnumerable<CheckableDictionary> Apply<T>(T dicts) where T : IEnumerable<CheckableDictionary>;
	}
}
