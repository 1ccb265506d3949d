/*
 * Clears the catalog's stored data by deleting its three catalog configuration files through the
 * configuration file helper.
 */
namespace Economy
{
	public class CatalogFileDao
	{
		public CatalogFileDao ()
		{
		}

		public void WipeAll()
		{
			ConfigurationDataFileDao.DeleteFile(FileUtil.DatabaseType.CatalogConfiguration);
			ConfigurationDataFileDao.DeleteFile(FileUtil.DatabaseType.CatalogPrimaryCurrencyConfig);
			ConfigurationDataFileDao.DeleteFile(FileUtil.DatabaseType.CatalogUseCaseConfig);
		}
	}
}
