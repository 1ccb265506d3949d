/*
 * The kinds of the economy library's local storage: the storage front end and one data access
 * object kind per kind of data, each with a file-backed and an in-memory form.
 */
namespace Economy {
	public interface LocalStorage {
		void Initialize();
		void SaveTransactionsToDisk();
	}

	public interface ConfigurationDataAccessObject {
	}

	public interface GoodsDataAccessObject {
	}

	public interface PlayerMessageDataAccessObject {
	}

	public interface UserAccountDataAccessObject {
		void ApplyTransaction(TransactionRecord transaction, bool isSet);
		void ApplyAccountAdjustment(AccountAdjustmentRecord adjustment);
	}

	public interface CatalogDataAccessObject {
	}

	public interface TransactionHistoryDataAccessObject {
		void UpdateIncurredVirtualTransactionsTrack(int track, int checkpoint);
		void UpdateIncurredVirtualTransactionsStatus(System.Collections.Generic.List<string> transactionIdentifiers);
	}

	public interface TrackingEventDataAccessObject {
		void AddEventToQueue(TrackingEvent current);
		void UpdateEventInQueue(TrackingEvent current);
		void DeleteEventsFromQueue(System.Collections.Generic.List<TrackingEvent> events);
	}

	public partial class ConfigurationDataFileDao {
		public static void DeleteFile(FileUtil.DatabaseType type) {
			FileUtil.Instance.WipeFile(type);
		}
	}
}
