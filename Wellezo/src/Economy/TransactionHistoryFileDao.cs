/*
 * Keeps pending virtual-money transactions in a dictionary keyed by transaction identifier, backed
 * by the pending virtual history file. Load refills the dictionary from that file. Add and Remove
 * change it in memory and mark it dirty, and FlushVirtualTransactions writes the whole set back
 * only when it is dirty. The dictionary and the flag are touched only under one lock.
 */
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

		/// <summary>
		/// The transactions not yet taken by the server, as the last run left them.
		/// </summary>
		public List<TransactionRecord> Load()
		{
			lock (transactionLock) {
				// Clearing first makes the file the only source, so in-memory records that were
				// never flushed are dropped.
				transactionRecords.Clear();
				foreach (Dictionary<string, object> data in FileUtil.Instance.Read(FileUtil.DatabaseType.VirtualMoneyHistoryPending)) {
					TransactionRecord record = TransactionRecord.FromDictionary(data);
					// If the file repeats an identifier, the last record read wins.
					transactionRecords[record.TransactionIdentifier] = record;
				}
				// Returns a new list, so changing it does not touch the cached records.
				return new List<TransactionRecord>(transactionRecords.Values);
			}
		}

		public void AddTransaction(TransactionRecord record)
		{
			lock (transactionLock) {
				transactionRecords[record.TransactionIdentifier] = record;
				transactionRecordsChanged = true;
			}
		}

		public void RemoveTransaction(string transactionIdentifier)
		{
			lock (transactionLock) {
				// Remove returns false for an unknown identifier, and |= keeps any earlier true.
				// Removing a missing record therefore neither clears pending changes nor forces a
				// write.
				transactionRecordsChanged |= transactionRecords.Remove(transactionIdentifier);
			}
		}

		public void UpdateIncurredVirtualTransactionsTrack(int track, int checkpoint)
		{
		}

		public void UpdateIncurredVirtualTransactionsStatus(List<string> transactionIdentifiers)
		{
		}

		public void FlushVirtualTransactions()
		{
			lock (transactionLock) {
				if (transactionRecordsChanged) {
					List<Dictionary<string, object>> records = new List<Dictionary<string, object>>();
					foreach (TransactionRecord record in transactionRecords.Values) {
						records.Add(record.ToDictionary());
					}
					FileUtil.Instance.Write(FileUtil.DatabaseType.VirtualMoneyHistoryPending, records);
					// The flag is reset only after Write returns. If Write throws, the flag stays
					// set and the next flush writes again.
					transactionRecordsChanged = false;
				}
			}
		}

		private void UpgradeSeparateRealTransactions()
		{
		}
	}
}
