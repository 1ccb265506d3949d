/*
 * Wipes stored goods data by deleting the primary currency, category update and virtual goods
 * files through the configuration file helper.
 */
namespace Economy
{
	public class GoodsFileDao
	{
		public GoodsFileDao ()
		{
		}

		public void WipeAll()
		{
			ConfigurationDataFileDao.DeleteFile(FileUtil.DatabaseType.PrimaryCurrencyConfig);
			ConfigurationDataFileDao.DeleteFile(FileUtil.DatabaseType.UpdateCategoriesConfig);
			ConfigurationDataFileDao.DeleteFile(FileUtil.DatabaseType.VirtualGoods);
		}
	}
}
