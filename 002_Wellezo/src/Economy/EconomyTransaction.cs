using System;
using System.Collections.Generic;
using Economy;


namespace Economy {
	public class EconomyTransaction {
		private const string LOG_TAG = "ECONOMY_TRANSACTION";
		private bool inTransaction = false;
		private String transactionIdentifier = null;
		private TransactionRecord transactionRecord = null;

		private static TransactionStatus Status = TransactionStatus.Intermediate;

		private bool isSet = false;

		public EconomyTransaction() {}
		public EconomyTransaction(String transactionId) {}

		public void Reset(String transactionId) {}

		public void GrantVirtualCurrency(string currencyCode, long amount) {
		}

		public void ReduceVirtualCurrency(string currencyCode, long amount) {
		}

		public void GrantGood(string goodCode, long quantity) {
		}

		public void TransferCurrency(string currencyCode, long amount)
		{
		}

		public void TransferGood(string goodCode, long quantity) {
		}

		public void GrantGoodForDuration(string goodCode, long duration) {
		}

		public void RemoveGood(string goodCode, long quantity) {
		}

		public void ApplyAdjustmentRecords(List<AccountAdjustmentRecord> adjustments)
		{
		}

		/// <summary>
		/// Commits the transaction.
		/// </summary>
		public void CommitTransaction() {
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
		}

		private void CommitTransaction(bool log) {
		}

		private void ApplyAdjustment(AccountAdjustmentRecord adjustment) {
		}

		private void ValidateCurrencyCode(string currencyCode) {
		}

		public static void SetInitialStatus(TransactionStatus status) {
		}
	}
}
