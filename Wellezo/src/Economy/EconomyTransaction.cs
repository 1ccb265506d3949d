/*
 * Collects currency and goods adjustments into one TransactionRecord under a fixed transaction id.
 * The first adjustment opens the record implicitly with default values, unless BeginTransaction
 * opened it with purchase and tracking details. CommitTransaction marks the record Committed and
 * closes the transaction. The record stays readable through Record until Reset starts over with a
 * new id.
 */
using System;
using System.Collections.Generic;
using Economy;


namespace Economy {
	public class EconomyTransaction {
		private const string LOG_TAG = "ECONOMY_TRANSACTION";
		/// <summary>
		/// True between the opening of a record and its commit. Adjustments made while it is false
		/// open a new record.
		/// </summary>
		private bool inTransaction = false;
		private String transactionIdentifier = null;
		private TransactionRecord transactionRecord = null;

		/// <summary>
		/// Static, so SetInitialStatus affects every record opened afterwards in every instance,
		/// and none opened before.
		/// </summary>
		private static TransactionStatus initialStatus = TransactionStatus.Intermediate;

		private bool isSet = false;

		public EconomyTransaction() {}

		public TransactionRecord Record {
			get { return transactionRecord; }
		}

		public EconomyTransaction(String transactionId) {
			Reset(transactionId);
		}

		public void Reset(String transactionId) {
			inTransaction = false;
			transactionIdentifier = transactionId;
			transactionRecord = null;
			isSet = false;
		}

		public void GrantVirtualCurrency(string currencyCode, long amount) {
			ValidateCurrencyCode(currencyCode);
			ApplyAdjustment(new AccountAdjustmentRecord(AccountAdjustmentRecordType.Currency, currencyCode, amount));
		}

		public void ReduceVirtualCurrency(string currencyCode, long amount) {
			ValidateCurrencyCode(currencyCode);
			// The reduction is stored as a negative currency adjustment; reducing by 20 records
			// -20. RemoveGood stores negative goods quantities the same way.
			ApplyAdjustment(new AccountAdjustmentRecord(AccountAdjustmentRecordType.Currency, currencyCode, -amount));
		}

		public void GrantGood(string goodCode, long quantity) {
			ApplyAdjustment(new AccountAdjustmentRecord(AccountAdjustmentRecordType.Good, goodCode, quantity));
		}

		public void TransferCurrency(string currencyCode, long amount)
		{
		}

		public void TransferGood(string goodCode, long quantity) {
		}

		public void GrantGoodForDuration(string goodCode, long duration) {
			// A good granted for a duration is recorded as quantity 1, with the duration as an
			// extra value.
			ApplyAdjustment(new AccountAdjustmentRecord(AccountAdjustmentRecordType.GoodDuration, goodCode, 1, duration));
		}

		public void RemoveGood(string goodCode, long quantity) {
			ApplyAdjustment(new AccountAdjustmentRecord(AccountAdjustmentRecordType.Good, goodCode, -quantity));
		}

		public void ApplyAdjustmentRecords(List<AccountAdjustmentRecord> adjustments)
		{
			foreach (AccountAdjustmentRecord adjustment in adjustments) {
				ApplyAdjustment(adjustment);
			}
		}

		/// <summary>
		/// Commits the transaction.
		/// </summary>
		public void CommitTransaction() {
			CommitTransaction(true);
		}
		
		/// <summary>
		/// Prepares the virtual transaction.
		/// </summary>
		/// <param name="item">Item.</param>
		/// <param name="price">Price.</param>
		/// <param name="track">Track.</param>
		public void PrepareVirtualTransaction(Item item, Price price, long quantity, int checkpoint, int track)
		{
		}

		/// <summary>
		/// Prepares the virtual purchase gift.
		/// </summary>
		/// <param name="item">Item.</param>
		/// <param name="price">Price.</param>
		/// <param name="track">Track.</param>
		public void PrepareVirtualPurchaseGift(Item item, Price price, long quantity, int checkpoint, int track, Snid receiverSnid, string receiverZid)
		{
		}
		
		public void BeginTransaction(Purchase purchase, string reason, int checkpoint, int track, Snid receiverSnid, string receiverZid, bool transfer, bool isSet) {
			// Replaces any record that is still open, so adjustments made before this call are
			// lost.
			transactionRecord = new TransactionRecord(transactionIdentifier, DateTime.UtcNow, initialStatus, purchase, reason, checkpoint, track, receiverSnid, receiverZid, transfer, null);
			this.isSet = isSet;
			inTransaction = true;
		}

		private void CommitTransaction(bool log) {
			if (!inTransaction) {
				// Committing twice, or committing before any adjustment, throws. A successful
				// commit leaves the record readable through Record.
				throw new InvalidOperationException("No transaction " + transactionIdentifier + " to commit");
			}
			transactionRecord.Status = TransactionStatus.Committed;
			inTransaction = false;
			if (log) {
				UnityEngine.Debug.Log(LOG_TAG + ": committed " + transactionIdentifier);
			}
		}

		private void ApplyAdjustment(AccountAdjustmentRecord adjustment) {
			if (!inTransaction) {
				// An implicit record has no purchase or reason, checkpoint 0, track 0 and
				// Snid.UNKNOWN, and it is not a transfer or a set.
				BeginTransaction(null, null, 0, 0, Snid.UNKNOWN, null, false, false);
			}
			transactionRecord.AddAdjustment(adjustment);
		}

		private void ValidateCurrencyCode(string currencyCode) {
			// A null or empty code throws before any record is opened, so a rejected call leaves
			// the transaction unchanged.
			if (string.IsNullOrEmpty(currencyCode)) {
				throw new ArgumentException("A currency code is needed");
			}
		}

		public static void SetInitialStatus(TransactionStatus status) {
			initialStatus = status;
		}
	}
}
