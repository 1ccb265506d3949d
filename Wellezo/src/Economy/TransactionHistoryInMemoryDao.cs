/*
 * Declares in-memory transaction history: a string-to-string purchase queue, transaction records
 * by identifier, and distinct transaction identifiers, each guarded by its own lock object.
 */
using System.Collections.Generic;

namespace Economy
{
	public class TransactionHistoryInMemoryDao : TransactionHistoryDataAccessObject
	{
		private Dictionary<string, string> purchaseQueue;
		private readonly object purchaseQueueLock = new object();

		private Dictionary<string, TransactionRecord> transactionRecords;
		private readonly object transactionRecordsLock = new object();

		private Dictionary<string, object> distinctTransactionIds;
		private readonly object distinctTransactionIdsLock = new object();
		
		public TransactionHistoryInMemoryDao (Dictionary<string, object> distinctTransactionIds)
		{
		}
		
		public void WipeAll()
		{
		}

		public void UpdateIncurredVirtualTransactionsTrack(int track, int checkpoint)
		{
		}

		public void UpdateIncurredVirtualTransactionsStatus(List<string> transactionIdentifiers)
		{
		}
	}
}
