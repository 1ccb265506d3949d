namespace Economy
{
	public class CatalogInMemoryDao : CatalogDataAccessObject
	{
		private Catalog catalog;
		private readonly object catalogLock = new object();

		public CatalogInMemoryDao ()
		{
		}

		public void WipeAll()
		{
		}
	}
}
