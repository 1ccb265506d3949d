/*
 * The callbacks of the economy library: what the game hands in to hear about purchases,
 * transactions and syncs (EconomyListener), the one-shot answers of a startup or a request
 * (StartupListener, GenericRequestListener) and the raw answer of a server request
 * (RemoteRequestListener). The request-specific listeners name what their request hands back.
 */
using System.Collections.Generic;

namespace Economy {
	public interface EconomyListener {
		void OnTransactionFailed(TransactionRecord transactionRecord, EconomyErrorCode errorCode, string message);
		void OnTransactionWarning(TransactionRecord transactionRecord);
		void OnTransactionFinished(TransactionRecord transactionRecord);
		void OnRestoreNonConsumablePurchasesError(EconomyErrorCode errorCode, string message);
		void OnRestoreNonConsumablePurchasesInitiated();
		void OnPurchaseError(string itemSku, EconomyErrorCode errorCode, string message, Dictionary<string, string> additionalDetails);
		void OnPurchaseSuccessPendingGrant(string itemSku);
		void OnPurchaseCancel(string itemSku);
		void OnPurchaseWarning(string itemSku);
		void OnPurchaseFinished(RealMoneyPurchase purchase);
		void OnSyncFailed(EconomyErrorCode errorCode, string message);
		void OnSync(bool fullSync);
		void OnPurchasePendingApproval(string itemSku);
	}

	public interface GenericRequestListener {
		void OnSuccess();
		void OnError(EconomyErrorCode errorCode, string message);
	}

	public interface StartupListener : GenericRequestListener {
	}

	public interface RemoteRequestListener {
		void OnSuccess(Dictionary<string, object> responseData);
		void OnError(int errorCode, string errorMessage, Dictionary<string, object> responseData);
	}

	public interface ScreenPurchaseListener {
		void OnSuccess(bool rejected);
		void OnError(EconomyErrorCode errorCode, string errorMessage);
	}

	public interface ApplyCouponListener : GenericRequestListener {
	}

	public interface CustomAttributesListener : GenericRequestListener {
	}

	public interface RealMoneyPurchaseHistoryListener : GenericRequestListener {
	}

	public interface RecordEventListener : GenericRequestListener {
	}

	public enum EconomyErrorCode {
		UNKNOWN_ERROR,
		NETWORK_ERROR,
		SERVER_ERROR,
		NOT_STARTED,
		PURCHASE_FAILED
	}
}
