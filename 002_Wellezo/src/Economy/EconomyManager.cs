using System;
using System.Collections.Generic;
using Economy;
using Economy.Utils;

namespace Economy {
	public sealed class EconomyManager {
		// Log tag
		private const string LOG_TAG = "ECONOMY_MANAGER";

		// Singleton
		private static EconomyManager instance = null;
		private static readonly object singletonLock = new object();

		// Internal Vars
		private bool initialized = false;
		private EconomyListener primaryListener = null;
		private bool needToReSyncPlayerData = false;
		private bool didOfflineAccountCreation = false;
		internal readonly object fetchingStartupDataLock = new object();
		internal bool fetchingStartupData = false;
		private HashSet<String> duplicateSeenTransactions = new HashSet<String>();
		private String lastSeenCatalogVersion = null;

		// Configurable Vars
		private bool persistGameObjects= false;
		private bool allowsOfflineAccountCreation = false;
		private Dictionary<string, long> initialCurrencyGrants = new Dictionary<string, long>();
		private Dictionary<string, long> initialGoodGrants = new Dictionary<string, long>();

		// Init
		private EconomyManager() {}

		public delegate void AccountSyncedHandler();
		public delegate void AccountSyncNeededHandler();
		public event AccountSyncedHandler OnAccountSynced;
		public event AccountSyncNeededHandler OnAccountSyncNeeded;

		public void RaiseAccountedSynced() {
		}

		public void RaiseAccountedSyncNeeded() {
		}

		// Currency Codes
		private static readonly Dictionary<string, string> CURRENCY_TO_LOCALE_MAP = null;
		private List<string> currencyCodes = null;

		// Periodic Operation
		private PeriodicCounterSender periodicCounterSender = null;
		private PeriodicEventSender periodicEventSender = null;

		internal void ActivateListeners()
        {
        }

		internal void DeactivateListeners()
        {
        }

		// Intialize EconomyManager to listen to gameobjects and recognize the primary listener.
		// This can be called multiple times but only needs to be called once.
		public void Initialize(EconomyListener listener, string gameVersion, int gameId, int gameSkuId,
			PurchaseProcessingMode purchaseProcessingMode, string clientReceiptKey) {
		}

		public void Initialize(EconomyListener listener, string gameVersion, int gameId, int gameSkuId, int clientId, string facebookAppId, PurchaseProcessingMode purchaseProcessingMode, string clientReceiptKey) {
		}

		public void SetTestEnvironment(TestEnvironment testEnvironment) {
		}

		public void SetDeveloperMode(bool developerMode) {
		}

		public void SetPersistGameObject(bool persistGameObjects) {
		}

		public void SetClientTime(DateTime time) {
		}

		public void UseCurrentTime(bool useCurrentTime) {
		}

		public void EnableLogging() {
		}

		public void DisableLogging() {
		}

		public void SetTrackSnid(Snid snid) {
		}

		public void SetTrackClientId(int clientId) {
		}

		private PeriodicSync periodicSync = null;
		private PeriodicTransactionSave periodicTransactionSave = null;
		private PeriodicTransactionSender periodicTransactionSender = null;

		public void DisableGoodsSystem() {
		}

		public void AllowOfflineAccountCreation(List<string> currencyCodes, Dictionary<string, long> initialCurrencyGrants, Dictionary<string, long> initialGoodGrants) {
		}

		public void DisallowOfflineAccountCreation() {
		}

		public void Startup(Snid snid, string zid, string token, string playerId, long playerSyncInterval, long fullSyncInterval, StartupListener listener) {
		}

		public void Startup(Snid snid, string snuid, string token, string zid, string playerId, long playerSyncInterval, long fullSyncInterval, int lastSyncedCheckpoint, StartupListener listener) {
		}

		public void Startup(Snid snid, string snuid, string token, string zid, string playerId, long playerSyncInterval, long fullSyncInterval, StartupListener listener) {
		}

		public void Startup(Snid snid, string snuid, string token, string zid, string playerId, string locale, long playerSyncInterval, long fullSyncInterval, StartupListener listener) {
		}

		public void Startup(Snid snid, string snuid, string token, string zid, string playerId, string locale, long playerSyncInterval, long fullSyncInterval, int lastSyncedCheckpoint, StartupListener listener) {
		}

		public void Merge(Snid otherSnid, string otherZid, string otherPlayerId, string otherToken, StartupListener listener) {
		}

		internal void AccountSynced(bool offlineAccountCreation) {
		}

		internal void OverrideDefaultRuntimeValues() {
		}

		public void OnAppForeground() {
		}

		public void OnAppBackground() {
		}

		public void NeedToResyncPlayerData()
        {
        }

		// !!!
		// This method should only be used for test and certification purposes.
		// By calling RestoreNonConsum=ablePurchases you may be restoring consumables.
		// !!!
		public void RestoreNonConsumablePurchases() {
		}

		internal void StartStoreFront() {
		}

		internal void StartTransactionManager() {
		}

		private void GetStoreFrontListener() {
		}

		// *** PLAYER FACING INTERFACE *** //

		// !!!!!!!!!!!!!!!!!!! WARNING DO NOT USE THIS API IN PRODUCTION !!!!!!!!!!!!!!!!!!!
		// This will overwrite the player's balances and inventory
		// The parameters are:
		// 		balances: player currency balances - Dictionary<Currency.Code, Balance>
		// 		consumbableInventory: player consumable goods - Dictionary<Good.Code, Quantity>
		//		durableInventory: player durable goods with no expiration - Dictionary<Good.Code, ExpirationDurationInSeconds>
		public void SetBalancesAndInventory(Dictionary<string, long> balances, Dictionary<string, long> consumableInventory, Dictionary<string, long> durableInventory, bool migration) {
		}

		// !!!!!!!!!!!!!!!!!!! WARNING DO NOT USE THIS API IN PRODUCTION !!!!!!!!!!!!!!!!!!!
		public void GrantVirtualCurrency(string transactionId, string currencyCode, long amount) {
		}

		public void ReduceVirtualCurrency(string transactionId, string currencyCode, long amount) {
		}

		public void GrantGood(string transactionId, string goodCode, long quantity) {
		}

		public void GrantGoodForDuration (string transactionId, string goodCode, long duration) {
		}

		public void RemoveGood(string transactionId, string goodCode, long quantity) {
		}

		// Commit the transaction and execute commands to modify local balance and inventory.
		// The transaction will be sent to the server in a batch later or with FinishPurchase
		public void CommitTransaction(string transactionId) {
		}

		public void IncurTransaction(string transactionId) {
		}

		public void CommitIncurredTransactions() {
		}

		public void TransferGood(string transactionId, string goodCode, int quantity) {
		}

		public void TransferVirtualCurrency(string transactionId, string currencyCode, long amount) {
		}

		public void AcknowledgePlayerMessage(string code) {
		}

		public void DiscardLocalTransactions(int checkpoint, StartupListener listener) {
		}

		// !!!!!!!!!!!!!!!!!!! WARNING DO NOT USE THIS API IN PRODUCTION !!!!!!!!!!!!!!!!!!!
		public void DiscardServerTransactionsAndCommitIncurred(GenericRequestListener listener) {
		}

		// Call to setup the native purchase and open the purchase screen
		public void Purchase(Item item, Dictionary<string, object> additionalProperties) {
		}

		public void Purchase(Item item, Dictionary<string, object> additionalProperties, Dictionary<string, long> additionalCurrencyGrant) {
		}

		public void FinishPurchase(RealMoneyPurchase purchase) {
		}

		public void FinishPurchase(string transactionId) {
		}

		internal void HandlePendingPurchase(RealMoneyPurchase purchase, string requestId) {
		}

		internal void HandleFinishedPurchase(RealMoneyPurchase purchase) {
		}

		internal void HandleFailedPurchase(RealMoneyPurchase purchase) {
		}

		internal void HandleNonGrantedPurchase(RealMoneyPurchase purchase, string requestId) {
		}

		private void ScreenPurchase(Item item, ScreenPurchaseListener listener) {
		}

		private class PurchaseScreenPurchaseListener : ScreenPurchaseListener {
			private Item item;
			private Dictionary<string, object> additionalProperties;
			private string trackingId;
			public PurchaseScreenPurchaseListener(Item item, Dictionary<string, object> additionalProperties, string trackingId) {
			}

			public void OnSuccess(bool rejected) {
			}

			public void OnError(EconomyErrorCode errorCode, string errorMessage) {
			}
		}

		public void setPushNotificationToken(string token) {
		}

		public void PrepareIncentive(Item item, Dictionary<string, object> xData, GenericRequestListener listener) {
		}

		public void ApplyIncentive(Item item, Dictionary<string, object> xData, GenericRequestListener listener) {
		}

		public void ApplyCoupon(string couponCode, ApplyCouponListener listener) {
		}

		public void FetchAllCustomAttributes(CustomAttributesListener listener) {
		}

		public void FetchCustomAttributes(string blobKey, CustomAttributesListener listener) {
		}

		public void StoreCustomAttributes(string blobKey, Dictionary<string, string> attributes, CustomAttributesListener listener) {
		}

		public void StoreCustomAttribute(string blobKey, string attributeKey, string attributeValue, CustomAttributesListener listener) {
		}

		public void IncrementCounter(String counterType, int val) {
		}

		public void IncrementCounter(String counterType, int val, DateTime date) {
		}

		private class RevertTransactionsRemoteRequestListener : RemoteRequestListener {
			private GenericRequestListener listener;
			private int checkpoint;
			public RevertTransactionsRemoteRequestListener(GenericRequestListener listener, int checkpoint) {
			}
			public void OnSuccess(Dictionary<string, object> responseData) {
			}

			public void OnError(int errorCode, string errorMessage, Dictionary<string, object> responseData) {
			}
		}

		// *** END PLAYER FACING INTERFACE *** //


		// *** INTERNAL INTERFACE *** //

		// BEWARE!!!!
		// THIS WILL CLEAR OUT EVERYTHING IN THE DEVICE LOCAL STORAGE
		public void Stop() {
		}

		public void Close() {
		}

		public void TearDown() {
		}

		public void ClearAllData() {
		}

		private void CheckStartupHasFinished() {
		}

		// Fetch the latest catalog version first above everything else
		public void FetchCatalog(GenericRequestListener listener) {
		}

		// Feth the latest virtual currencies and goods catalog version
		public void FetchCurrenciesAndGoods(GenericRequestListener listener) {
		}

		// Fetch Player Balance And Inventory Details
		public void FetchPlayerDetails(GenericRequestListener listener) {
		}

		private class HandleCatalogVersionRequestListener : GenericRequestListener {
			public HandleCatalogVersionRequestListener() {}
			public void OnSuccess() {
			}

			public void OnError(EconomyErrorCode errorCode, string message) {
			}
		}

		public void RetryStartup()
        {
        }

		public void FetchStartupData(GenericRequestListener listener) {
		}

		public void MergePlayerData(GenericRequestListener listener) {
		}

		public void FetchRealMoneyPurchaseHistory(RealMoneyPurchaseHistoryListener listener) {
		}

		internal void RunMerge(StartupListener listener) {
		}

		internal void RunStartup(long playerSyncInterval, long fullSyncInterval, StartupListener listener) {
		}

		internal void CheckLocalStorageData(bool localStorageStartupSucceded, StartupListener listener) {
		}

		internal void HandleCatalogVersion(string version) {
		}

		internal void HandleEconomyStartupFinished(bool cacheAvailable, bool forceFetch, bool retryStartup, StartupListener listener) {
		}

		internal void HandleEconomyStartupError(bool cacheAvailable, bool forceFetch, bool retryStartup, EconomyErrorCode errorCode, string message, StartupListener listener) {
		}

		internal void HandleStartupData(Dictionary<string, object> data, GenericRequestListener listener) {
		}
		internal void HandleStartupDataError(Dictionary<string, object> data, int errorCode, string message, GenericRequestListener listener){
		}

		internal void HandleCatalogData(Dictionary<string, object> data, GenericRequestListener listener) {
		}

		internal void HandleCatalogError(Dictionary<string, object> data, int errorCode, string message, GenericRequestListener listener) {
		}

		internal void HandleCurrenciesAndGoodsData(Dictionary<string, object> data, GenericRequestListener listener) {
		}

		internal void HandleCurrenciesAndGoodsError(Dictionary<string, object> data, int errorCode, string message, GenericRequestListener listener) {
		}

		internal void HandlePlayerDetailsData(Dictionary<string, object> data, GenericRequestListener listener) {
		}

		internal void HandlePlayerDetailsError(Dictionary<string, object> data, int errorCode, string message, GenericRequestListener listener) {
		}

		internal void HandleScreenPurchaseData(Dictionary<string, object> data, ScreenPurchaseListener listener) {
		}

		internal void HandleScreenPurchaseError(Dictionary<string, object> data, int errorCode, string message, ScreenPurchaseListener listener) {
		}

		internal void HandlePrepareIncentiveData(Dictionary<string, object> data, GenericRequestListener listener) {
		}

		internal void HandlePrepareIncentiveError(Dictionary<string, object> data, int errorCode, string message, GenericRequestListener listener) {
		}

		internal void HandleApplyIncentiveData(Dictionary<string, object> data, GenericRequestListener listener) {
		}

		internal void HandleApplyIncentiveError(Dictionary<string, object> data, int errorCode, string message, GenericRequestListener listener) {
		}

		internal void HandleApplyCouponData(Dictionary<string, object> data, ApplyCouponListener listener) {
		}

		internal void HandleApplyCouponError(Dictionary<string, object> data, int errorCode, string message, ApplyCouponListener listener) {
		}

		internal void HandleCustomAttributesData(Dictionary<string, object> data, CustomAttributesListener listener) {
		}

		internal void HandleCustomAttributesError(Dictionary<string, object> data, int errorCode, string message, CustomAttributesListener listener) {
		}

		internal void HandleRealMoneyPurchaseData(Dictionary<string, object> data, RealMoneyPurchaseHistoryListener listener) {
		}

		internal void HandleRealMoneyPurchaseError(Dictionary<string, object> data, int errorCode, string message, RealMoneyPurchaseHistoryListener listener) {
		}

		internal void HandleRecordEventsData(Dictionary<string, object> data, RecordEventListener listener) {
		}

		private void HandleOnEconomyCallabckError(Dictionary<string, object> data, int errorCode, string message, RecordEventListener listener) {
		}

		// *** END INTERNAL INTERFACE *** //
	}
}
