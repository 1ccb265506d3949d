using System;
using System.Collections.Generic;
using Economy.Utils;

namespace Economy {
	public sealed class EconomyTransactionManager {
		private const string LOG_TAG = "ECONOMY_TRANSACTION_MANAGER";
		private Dictionary<string, EconomyTransaction> ongoingTransactions = new Dictionary<string, EconomyTransaction>(200);
		private Dictionary<string, TransactionRecord> incurredTransactions = new Dictionary<string, TransactionRecord>(2);
		private readonly object transactionsLock = new object();
		private static readonly int SERVER_REJECTED_ERROR_CODE;

		// Transaction Queue
		private List<TransactionRecord> transactionQueue = new List<TransactionRecord>(3);
		private readonly object transactionQueueLock = new object();
		private bool isSendingTransactionsToServer = false;
		private readonly object sendTransactionsToServerLock = new object();
		private int transactionMaxBatchSize = 50;
		private int transactionQueueSendTrigger = 3;

		private bool pauseSendingTransactions = false;

		private bool hasStarted = false;
		private readonly object startupLock = new object();

		// Singleton
		private EconomyTransactionManager() {}
		private static volatile EconomyTransactionManager instance = null;

		public void Startup() {}

		public void GrantVirtualCurrency(string transactionId, string currencyCode, long amount) {
		}

		public void ReduceVirtualCurrency(string transactionId, string currencyCode, long amount) {
		}

		public void TransferVirtualCurrency(string transactionId, string currencyCode, long amount) {
		}

		public void GrantGood(string transactionId, string goodCode, long quantity) {
		}

		public void GrantGoodForDuration(string transactionId, string goodCode, long duration) {
		}

		public void RemoveGood(string transactionId, string goodCode, long quantity) {
		}

		public void TransferGood(string transactionId, string goodCode, long quantity) {
		}

		public void CommitTransaction(string transactionId) {
		}

		public void IncurTransaction(string transactionId) {
		}

		public void CommitIncurredTransaction(string transactionId, bool log) {
		}

		public void CommitIncurredTransactions(int checkpoint, bool log) {
		}

		public void OverrideTransactionMaxBatchSize(int batchSize) {
		}

		public void OverrideTransactionQueueSendTrigger(int transactionQueueTrigger) {
		}

		public void TransactionDiscarded(string transactionId) {
		}

		public void TransactionIncurred(string transactionId) {
		}

		private void ValidateCurrencyCode(String currencyCode) {
		}

		public void UpdateIncurredTransactionsTrack(int track, int checkpoint) {
		}

		public void AddTransactionToQueue(TransactionRecord transaction) {
		}

		public void PauseSendingTransactions() {
		}

		public void UnpauseSendingTransactions() {
		}

		public void FinishedSendingTransaction(TransactionRecord transaction, bool success) {
		}

		public void FinishedSendingTransactions(List<TransactionRecord> successfulTransactions, bool success) {
		}
		
		// Send the transactions
		public void SendTransactionsToServer() {
		}

		private void TransactionCommitted(string transactionId)
        {
        }

		// Reconcile local and server adjustments for a committed transaction
		private void AuditLocalAdjustments(TransactionRecord t, List<AccountAdjustmentRecord> serverAdjustments) {
		}

		// Remove any adjustments from localAdjustments list that are in the serverAdjustments list as well
		private void RemoveMatches(List<AccountAdjustmentRecord> serverAdjustments, List<AccountAdjustmentRecord> localAdjustments) {
		}

		// If a transaction fails remove all transactions that had run before it form the queue
		private void PurgeUnfinishedTransactions(TransactionRecord failedTransactionRecord)
        {
        }

		private class CreateVirtualTransactionRemoteRequestListener : RemoteRequestListener {
			private TransactionRecord transactionRecord;

			public CreateVirtualTransactionRemoteRequestListener(TransactionRecord transactionRecord) {
			}

			public void OnSuccess(Dictionary<string, object> responseData) {
			}

			public void OnError(int errorCode, string errorMessage, Dictionary<string, object> responseData)
            {
            }
		}

		private class CreateVirtualTransactionsRemoteRequestListener : RemoteRequestListener {
			private Dictionary<string, TransactionRecord> transactionRecords;

			public CreateVirtualTransactionsRemoteRequestListener(Dictionary<string, TransactionRecord> transactionRecords) {
			}

			public void OnSuccess(Dictionary<string, object> responseData) {
			}

			public void OnError(int errorCode, string errorMessage, Dictionary<string, object> responseData) {
			}
		}

		// Takes a bunch of transactions from the server and applies it to local state
		private void ProcessMultipleTransactionResponse(Dictionary<string, object> responseData, Dictionary<string, TransactionRecord> transactionRecords) {
		}

		private void ProcessTransactionErrorResponse(int errorCode, string errorMessage, Dictionary<string, object> responseData, TransactionRecord sentRecord) {
		}

		private void ProcessPermanentTransactionFailure(TransactionRecord sentRecord, string errorMessage, Dictionary<string, object> responseData) {
		}

		private void ProcessTemporaryTransactionFailure(TransactionRecord sentRecord, string errorMessage) {
		}
	}
}
