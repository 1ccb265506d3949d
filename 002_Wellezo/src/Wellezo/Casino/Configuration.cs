/*
 * Keeps levers as a string-to-object map, set one at a time or cleared by name prefix.
 */
using System.Collections.Generic;

namespace Wellezo.Casino
{
	public class Configuration
	{
		private Dictionary<string, object> entries;

		public Configuration()
		{
		}

		/// <summary>
		/// value defaults to null, so Set("x") passes null as its value.
		/// </summary>
		public void Set(string lever, object value = null)
		{
		}

		public void ClearLeversStartingWithPrefix(string prefix)
		{
		}
	}
}
