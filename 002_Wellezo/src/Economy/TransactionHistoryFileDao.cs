using System.Collections.Generic;
using UnityEngine;

namespace Economy
{
	public class TransactionHistoryFileDao : TransactionHistoryDataAccessObject
	{
		private const string LOG_TAG = "TRANSACTION_HISTORY_FILE_DAO";
		
		private readonly object transactionLock = new object();
		
		private Dictionary<string, TransactionRecord> transactionRecords = new Dictionary<string, TransactionRecord>();
		private bool transactionRecordsChanged;

		public TransactionHistoryFileDao ()
		{
		}

		public void WipeAll()
		{
			ConfigurationDataFileDao.DeleteFile(FileUtil.DatabaseType.RealMoneyHistory);
			ConfigurationDataFileDao.DeleteFile(FileUtil.DatabaseType.VirtualMoneyHistoryPending);
			ConfigurationDataFileDao.DeleteFile(FileUtil.DatabaseType.VirtualMoneyHistoryCompleted);
		}

		public void UpdateIncurredVirtualTransactionsTrack(int track, int checkpoint)
		{
		}

		public void UpdateIncurredVirtualTransactionsStatus(List<string> transactionIdentifiers)
		{
		}

		public void FlushVirtualTransactions()
		{
		}

		private void UpgradeSeparateRealTransactions()
		{
		}
	}
}
