/*
 * Wipes the general configuration data by deleting its one file type.
 */
namespace Economy
{
	public partial class ConfigurationDataFileDao : ConfigurationDataAccessObject
	{
		public ConfigurationDataFileDao ()
		{
		}

		public void WipeAll()
		{
			DeleteFile(FileUtil.DatabaseType.Configuration);
		}
	}
}
