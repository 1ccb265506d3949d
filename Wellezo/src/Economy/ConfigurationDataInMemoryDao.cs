/*
 * Declares an in-memory configuration store holding a currency list, guarded by its own lock
 * object.
 */
using System.Collections.Generic;

namespace Economy
{
	public class ConfigurationDataInMemoryDao : ConfigurationDataAccessObject
	{
		private List<Currency> currencies;
		private readonly object currenciesLock = new object();
		
		public ConfigurationDataInMemoryDao ()
		{
		}

		public void WipeAll()
		{
		}
	}
}
