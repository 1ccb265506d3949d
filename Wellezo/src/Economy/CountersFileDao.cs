/*
 * Wipes stored counters by deleting both the built-in and the live counter files through the
 * configuration file helper.
 */
using UnityEngine;

namespace Economy
{
	public class CountersFileDao
	{
		private const string LOG_TAG = "COUNTER_FILE_DAO";

		public CountersFileDao ()
		{
		}

		public void SetCountersCollection(CountersCollection collection)
		{
		}

		public void WipeAll()
		{
			ConfigurationDataFileDao.DeleteFile(FileUtil.DatabaseType.BuiltInCounters);
			ConfigurationDataFileDao.DeleteFile(FileUtil.DatabaseType.LiveCounters);
		}
	}
}
