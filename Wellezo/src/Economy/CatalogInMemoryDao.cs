/*
 * Keeps the current catalog in memory, and reads, writes and wipes all go through one lock so
 * every thread sees the same reference.
 */
namespace Economy
{
	public class CatalogInMemoryDao : CatalogDataAccessObject
	{
		private Catalog catalog;
		private readonly object catalogLock = new object();

		public CatalogInMemoryDao ()
		{
		}

		public Catalog Catalog
		{
			get { lock (catalogLock) { return catalog; } }
			set { lock (catalogLock) { catalog = value; } }
		}

		public void WipeAll()
		{
			lock (catalogLock) {
				catalog = null;
			}
		}
	}
}
