/*
 * Singleton that gathers adjustments by transaction id into EconomyTransaction objects. Committing
 * one writes its record to local storage and adds it to a send queue. Once the queue reaches a
 * trigger size, SendTransactionsToServer posts up to one batch to the "transactions" action. Only
 * one batch is in flight at a time, tracked by isSendingTransactionsToServer. The answer finishes
 * each record, fails it for good, or leaves it queued for the next send. Locks are always taken
 * with the send lock outside the queue lock.
 */
using System;
using System.Collections.Generic;
using Economy.Utils;

namespace Economy {
	public sealed class EconomyTransactionManager {
		private const string LOG_TAG = "ECONOMY_TRANSACTION_MANAGER";
		/// <summary>
		/// Open transactions by id. A committed one is removed, so its id can start a new
		/// transaction. The 200 is only the initial capacity.
		/// </summary>
		private Dictionary<string, EconomyTransaction> ongoingTransactions = new Dictionary<string, EconomyTransaction>(200);
		private Dictionary<string, TransactionRecord> incurredTransactions = new Dictionary<string, TransactionRecord>(2);
		private readonly object transactionsLock = new object();
		/// <summary>
		/// Only this HTTP status fails a record for good. Any other error, including -1 for an
		/// unreachable server, leaves the record queued.
		/// </summary>
		private static readonly int SERVER_REJECTED_ERROR_CODE = 409;

		// Transaction Queue
		private List<TransactionRecord> transactionQueue = new List<TransactionRecord>(3);
		private readonly object transactionQueueLock = new object();
		/// <summary>
		/// Set when a batch is posted. FinishedSendingTransactions or a temporary failure clears
		/// it, and while it is set every other send attempt returns at once.
		/// </summary>
		private bool isSendingTransactionsToServer = false;
		private readonly object sendTransactionsToServerLock = new object();
		/// <summary>
		/// At most 50 records per request by default; OverrideTransactionMaxBatchSize changes it.
		/// </summary>
		private int transactionMaxBatchSize = 50;
		/// <summary>
		/// With the default of 3, the third queued record triggers a send and the first two wait.
		/// </summary>
		private int transactionQueueSendTrigger = 3;

		/// <summary>
		/// Read only when a send starts, so pausing does not stop a batch already posted.
		/// </summary>
		private bool pauseSendingTransactions = false;

		private bool hasStarted = false;
		private readonly object startupLock = new object();

		// Singleton
		private EconomyTransactionManager() {}
		private static volatile EconomyTransactionManager instance = null;

		/// <summary>
		/// Double-checked creation: the volatile field lets most reads skip the lock, and the
		/// second check under the lock keeps two threads from building two managers.
		/// </summary>
		public static EconomyTransactionManager Instance {
			get {
				if (instance == null) {
					lock (singletonLock) {
						if (instance == null) {
							instance = new EconomyTransactionManager();
						}
					}
				}
				return instance;
			}
		}

		private static readonly object singletonLock = new object();

		/// <summary>
		/// Drops the manager with its queue, as a new start of the app would.
		/// </summary>
		internal static void Reset() {
			// The next Instance access builds an empty manager whose Startup reloads pending
			// records from storage. Answers to batches sent before the reset go to whichever
			// instance is current when they arrive.
			instance = null;
		}

		private EconomyTransaction GetTransaction(string transactionId) {
			lock (transactionsLock) {
				EconomyTransaction transaction;
				// Any unknown id starts a new transaction, so a mistyped id silently begins a
				// separate one.
				if (!ongoingTransactions.TryGetValue(transactionId, out transaction)) {
					transaction = new EconomyTransaction(transactionId);
					ongoingTransactions[transactionId] = transaction;
				}
				return transaction;
			}
		}

		/// <summary>
		/// Queues the committed transactions the last run left unsent and sends them.
		/// </summary>
		public void Startup() {
			lock (startupLock) {
				// Only the first call loads and sends; later calls return at once.
				if (hasStarted) {
					return;
				}
				hasStarted = true;
			}
			lock (transactionQueueLock) {
				// Needs an initialized EconomyManager, because its LocalStorage supplies the
				// records a previous run left unsent.
				transactionQueue.AddRange(EconomyManager.Instance.LocalStorage.PendingTransactions);
			}
			// Sends at once, whatever the queue trigger.
			SendTransactionsToServer();
		}

		public void GrantVirtualCurrency(string transactionId, string currencyCode, long amount) {
			GetTransaction(transactionId).GrantVirtualCurrency(currencyCode, amount);
		}

		public void ReduceVirtualCurrency(string transactionId, string currencyCode, long amount) {
			GetTransaction(transactionId).ReduceVirtualCurrency(currencyCode, amount);
		}

		public void TransferVirtualCurrency(string transactionId, string currencyCode, long amount) {
		}

		public void GrantGood(string transactionId, string goodCode, long quantity) {
			GetTransaction(transactionId).GrantGood(goodCode, quantity);
		}

		public void GrantGoodForDuration(string transactionId, string goodCode, long duration) {
			GetTransaction(transactionId).GrantGoodForDuration(goodCode, duration);
		}

		public void RemoveGood(string transactionId, string goodCode, long quantity) {
			GetTransaction(transactionId).RemoveGood(goodCode, quantity);
		}

		public void TransferGood(string transactionId, string goodCode, long quantity) {
		}

		public void CommitTransaction(string transactionId) {
			EconomyTransaction transaction;
			lock (transactionsLock) {
				if (!ongoingTransactions.TryGetValue(transactionId, out transaction)) {
					throw new ArgumentException("No transaction " + transactionId);
				}
				// Removed before the commit, so the id is free again once this call returns.
				ongoingTransactions.Remove(transactionId);
			}
			transaction.CommitTransaction();
			// Local storage is updated before the record joins the queue, so balances change
			// before the server has seen the transaction.
			EconomyManager.Instance.LocalStorage.CommitTransaction(transaction.Record, true);
			AddTransactionToQueue(transaction.Record);
		}

		public void IncurTransaction(string transactionId) {
		}

		public void CommitIncurredTransaction(string transactionId, bool log) {
		}

		public void CommitIncurredTransactions(int checkpoint, bool log) {
		}

		public void OverrideTransactionMaxBatchSize(int batchSize) {
			transactionMaxBatchSize = batchSize;
		}

		public void OverrideTransactionQueueSendTrigger(int transactionQueueTrigger) {
			transactionQueueSendTrigger = transactionQueueTrigger;
		}

		public void TransactionDiscarded(string transactionId) {
		}

		public void TransactionIncurred(string transactionId) {
		}

		private void ValidateCurrencyCode(String currencyCode) {
			if (string.IsNullOrEmpty(currencyCode)) {
				throw new ArgumentException("A currency code is needed");
			}
		}

		public void UpdateIncurredTransactionsTrack(int track, int checkpoint) {
		}

		public void AddTransactionToQueue(TransactionRecord transaction) {
			int queued;
			lock (transactionQueueLock) {
				transactionQueue.Add(transaction);
				queued = transactionQueue.Count;
			}
			// For example, with the trigger at 3, a queue of 2 grows to 3 and a send starts. Below
			// the trigger a record waits for the periodic sender, the app coming to the
			// foreground, or a later commit.
			if (queued >= transactionQueueSendTrigger) {
				SendTransactionsToServer();
			}
		}

		public void PauseSendingTransactions() {
			pauseSendingTransactions = true;
		}

		public void UnpauseSendingTransactions() {
			pauseSendingTransactions = false;
		}

		public void FinishedSendingTransaction(TransactionRecord transaction, bool success) {
			FinishedSendingTransactions(new List<TransactionRecord> { transaction }, success);
		}

		/// <summary>
		/// Takes the records out of the queue, marks them as sent in storage and clears the
		/// in-flight flag. Failed records also pass through here, with success false, so they leave
		/// the queue without OnTransactionFinished.
		/// </summary>
		public void FinishedSendingTransactions(List<TransactionRecord> transactions, bool success) {
			lock (transactionQueueLock) {
				foreach (TransactionRecord transaction in transactions) {
					transactionQueue.Remove(transaction);
				}
			}
			EconomyManager.Instance.LocalStorage.TransactionsSent(transactions);
			lock (sendTransactionsToServerLock) {
				isSendingTransactionsToServer = false;
			}
			if (success) {
				foreach (TransactionRecord transaction in transactions) {
					EconomyManager.Instance.Listener.OnTransactionFinished(transaction);
				}
			}
		}
		
		// Send the transactions
		public void SendTransactionsToServer() {
			// The batch maps ids to records so the answer's committed ids can be matched back, and
			// "sent" holds the serialized form that is posted.
			Dictionary<string, TransactionRecord> batch = new Dictionary<string, TransactionRecord>();
			List<object> sent = new List<object>();
			lock (sendTransactionsToServerLock) {
				// While a batch is in flight or sending is paused, the queue stays untouched until
				// a later call.
				if (isSendingTransactionsToServer || pauseSendingTransactions) {
					return;
				}
				lock (transactionQueueLock) {
					foreach (TransactionRecord transaction in transactionQueue) {
						// For example, with 120 queued and a batch size of 50, the first 50 are
						// sent and the other 70 wait for a later call.
						if (batch.Count == transactionMaxBatchSize) {
							break;
						}
						batch[transaction.TransactionIdentifier] = transaction;
						sent.Add(transaction.ToDictionary());
					}
				}
				// An empty queue sends nothing and leaves the flag clear.
				if (batch.Count == 0) {
					return;
				}
				// The flag is set inside the lock, so a concurrent caller returns instead of
				// sending the same records twice. The request itself is made outside both locks.
				isSendingTransactionsToServer = true;
			}
			Dictionary<string, object> data = new Dictionary<string, object>();
			data["transactions"] = sent;
			EconomyManager.Instance.SendRequest("transactions", data, new CreateVirtualTransactionsRemoteRequestListener(batch));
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

		/// <summary>
		/// Listener for one batch. An error answer is applied to every record in the batch with the
		/// same code and message.
		/// </summary>
		private class CreateVirtualTransactionsRemoteRequestListener : RemoteRequestListener {
			private Dictionary<string, TransactionRecord> transactionRecords;

			public CreateVirtualTransactionsRemoteRequestListener(Dictionary<string, TransactionRecord> transactionRecords) {
				this.transactionRecords = transactionRecords;
			}

			public void OnSuccess(Dictionary<string, object> responseData) {
				Instance.ProcessMultipleTransactionResponse(responseData, transactionRecords);
			}

			public void OnError(int errorCode, string errorMessage, Dictionary<string, object> responseData) {
				foreach (TransactionRecord record in transactionRecords.Values) {
					Instance.ProcessTransactionErrorResponse(errorCode, errorMessage, responseData, record);
				}
			}
		}

		// Takes a bunch of transactions from the server and applies it to local state
		private void ProcessMultipleTransactionResponse(Dictionary<string, object> responseData, Dictionary<string, TransactionRecord> transactionRecords) {
			// Only ids in the answer's "committed" list count as successful; ids that aren't in
			// this batch are ignored. For example, for batch {a, b, c} with committed ["a", "c"],
			// a and c finish and b fails for good. A missing "committed" key fails the whole
			// batch.
			List<object> committed = responseData.ContainsKey("committed") ? (List<object>)responseData["committed"] : new List<object>();
			List<TransactionRecord> successful = new List<TransactionRecord>();
			foreach (object id in committed) {
				TransactionRecord record;
				if (transactionRecords.TryGetValue((string)id, out record)) {
					successful.Add(record);
				}
			}
			// The successful records are finished first, which also clears the in-flight flag
			// before failures are handled.
			FinishedSendingTransactions(successful, true);
			foreach (TransactionRecord record in transactionRecords.Values) {
				if (!successful.Contains(record)) {
					ProcessPermanentTransactionFailure(record, "Not committed by the server", responseData);
				}
			}
		}

		private void ProcessTransactionErrorResponse(int errorCode, string errorMessage, Dictionary<string, object> responseData, TransactionRecord sentRecord) {
			// For example, 409 fails the record for good, while 500 or -1 keeps it queued for a
			// later send.
			if (errorCode == SERVER_REJECTED_ERROR_CODE) {
				ProcessPermanentTransactionFailure(sentRecord, errorMessage, responseData);
			} else {
				ProcessTemporaryTransactionFailure(sentRecord, errorMessage);
			}
		}

		private void ProcessPermanentTransactionFailure(TransactionRecord sentRecord, string errorMessage, Dictionary<string, object> responseData) {
			// The record is marked Failed, removed from the queue and storage's pending list, and
			// reported with SERVER_ERROR. Its adjustments were already applied locally when it was
			// committed.
			sentRecord.Status = TransactionStatus.Failed;
			FinishedSendingTransactions(new List<TransactionRecord> { sentRecord }, false);
			EconomyManager.Instance.Listener.OnTransactionFailed(sentRecord, EconomyErrorCode.SERVER_ERROR, errorMessage);
		}

		private void ProcessTemporaryTransactionFailure(TransactionRecord sentRecord, string errorMessage) {
			// The record stays queued. Clearing the flag lets the next trigger, timer tick or
			// foreground event send it again; for a batch error this runs once per record.
			UnityEngine.Debug.Log(LOG_TAG + ": " + sentRecord.TransactionIdentifier + " stays queued: " + errorMessage);
			lock (sendTransactionsToServerLock) {
				isSendingTransactionsToServer = false;
			}
		}
	}
}
