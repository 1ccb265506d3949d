/*
 * A policy that holds a private list of string keys, with add and remove overloads for a single
 * key or for a sequence of keys.
 */
using System.Collections.Generic;

namespace Wellezo.Casino.Platform.DataStore
{
	public class SimpleListDataCachePolicy : DataCachePolicy
	{
		private List<string> listOfKeys;

		public SimpleListDataCachePolicy ()
		{
		}

		public void AddToList (string dataKey)
		{
		}

		public void RemoveFromList (string dataKey)
		{
		}

		public void AddToList (IEnumerable<string> dataKeyList)
		{
		}

		public void RemoveFromList (IEnumerable<string> dataKeyList)
		{
		}
	}
}
