/*
 * Wipes stored player messages by deleting the message assets file through the configuration file
 * helper.
 */
using UnityEngine;

namespace Economy
{
	public class PlayerMessageFileDao : PlayerMessageDataAccessObject
	{
		private const string LOG_TAG = "PLAYER_MESSAGE_DAO";

		public PlayerMessageFileDao ()
		{
		}

		public void WipeAll()
		{
			ConfigurationDataFileDao.DeleteFile(FileUtil.DatabaseType.MessageAssets);
		}
	}
}
