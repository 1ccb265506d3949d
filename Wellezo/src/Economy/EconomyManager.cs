/*
 * Singleton that holds the player identity, server address, local storage and store front, and
 * routes all economy traffic through SendRequest. Initialize must run first: it creates the local
 * storage and a host GameObject, and it subscribes the startup handlers to the static events of
 * the startup listener components. Startup stores the identity and calls RunStartup, which starts
 * the periodic timers and fetches startup data. That data sets the catalog and balances and then
 * starts the store front. Real-money purchases pass from the store front to HandlePendingPurchase,
 * and the server grant is committed to local storage. Close, Stop and TearDown undo this setup
 * step by step.
 */
using System;
using System.Collections.Generic;
using Economy;
using Economy.Utils;
using HTTP;
using UnityEngine;

namespace Economy {
	public sealed class EconomyManager {
		// Log tag
		private const string LOG_TAG = "ECONOMY_MANAGER";

		// Singleton
		private static EconomyManager instance = null;
		/// <summary>
		/// Guards creation of the singleton and also the whole body of Initialize, so two threads
		/// can't initialize at once.
		/// </summary>
		private static readonly object singletonLock = new object();

		// Internal Vars
		private bool initialized = false;
		/// <summary>
		/// The game's listener. Every Initialize call replaces it, even a repeated one. Purchase
		/// and startup handlers call it without a null check, so Initialize must have run before
		/// any of them.
		/// </summary>
		private EconomyListener primaryListener = null;
		private bool needToReSyncPlayerData = false;
		private bool didOfflineAccountCreation = false;
		internal readonly object fetchingStartupDataLock = new object();
		internal bool fetchingStartupData = false;
		private HashSet<String> duplicateSeenTransactions = new HashSet<String>();
		/// <summary>
		/// Catalog version from the last startup answer. It is sent back as "catalogVersion" on the
		/// next startup request and is null on the first one.
		/// </summary>
		private String lastSeenCatalogVersion = null;

		// Configurable Vars
		private bool persistGameObjects= false;
		private bool allowsOfflineAccountCreation = false;
		private Dictionary<string, long> initialCurrencyGrants = new Dictionary<string, long>();
		private Dictionary<string, long> initialGoodGrants = new Dictionary<string, long>();

		// Player and server
		private string serverUrl = null;
		/// <summary>
		/// Set by Startup and sent as an int with every request, together with zid and token.
		/// </summary>
		private Snid snid;
		/// <summary>
		/// Set by Startup. Besides going out with every request, a non-null zid is what lets
		/// OnAppForeground flush queued transactions.
		/// </summary>
		private string zid = null;
		private string token = null;
		private string playerId = null;
		private string locale = null;
		/// <summary>
		/// In AUTO mode HandleFinishedPurchase closes the purchase with the store by itself; in any
		/// other mode the game must call FinishPurchase.
		/// </summary>
		private PurchaseProcessingMode purchaseProcessingMode = PurchaseProcessingMode.AUTO;
		/// <summary>
		/// Null until the first Initialize. Catalog, GetBalance, OnAppBackground and Close check
		/// for null, but the startup and purchase paths expect it to be set.
		/// </summary>
		private DefaultLocalStorage localStorage = null;
		/// <summary>
		/// Created once by StartStoreFront to suit the platform. It stays null where no store
		/// applies, and then Purchase reports PURCHASE_FAILED.
		/// </summary>
		private AbstractStoreFront storeFront = null;
		/// <summary>
		/// Created by Initialize. It hosts the store front component and the short-lived request
		/// listener components added in FetchStartupData and CheckLocalStorageData.
		/// </summary>
		private GameObject gameObject = null;

		// Init
		private EconomyManager() {}

		/// <summary>
		/// The instance is built lazily under the lock on every access. TearDown sets it back to
		/// null, so the next access builds a manager with no state and Initialize has to run again.
		/// </summary>
		public static EconomyManager Instance {
			get {
				lock (singletonLock) {
					if (instance == null) {
						instance = new EconomyManager();
					}
					return instance;
				}
			}
		}

		internal EconomyListener Listener {
			get { return primaryListener; }
		}

		internal DefaultLocalStorage LocalStorage {
			get { return localStorage; }
		}

		/// <summary>
		/// The catalog the server sent at the last startup; null before it.
		/// </summary>
		public Catalog Catalog {
			get { return localStorage != null ? localStorage.Catalog : null; }
		}

		public long GetBalance(string currencyCode) {
			// Returns 0 before Initialize has created storage; after that it returns whatever the
			// storage reports for the code.
			return localStorage != null ? localStorage.GetBalance(currencyCode) : 0;
		}

		/// <summary>
		/// The address the economy requests go to (a setting of the game).
		/// </summary>
		public void SetServerUrl(string url) {
			// Makes sure the address ends in a slash so SendRequest can append the action name.
			// For example "base" becomes "base/", and the startup request then goes to
			// "base/startup". The url must not be null.
			serverUrl = url.EndsWith("/") ? url : url + "/";
		}

		/// <summary>
		/// Posts the data with the player's identity to the economy server; the listener gets the
		/// answer, or the HTTP status (-1 when the server can't be reached) and the error.
		/// </summary>
		internal void SendRequest(string action, Dictionary<string, object> data, RemoteRequestListener listener) {
			// Adds the identity to the caller's own dictionary, overwriting any keys of the same
			// name, so every request carries zid, snid and token.
			data["zid"] = zid;
			data["snid"] = (int)snid;
			data["token"] = token;
			// The dictionary is serialized to JSON and posted as UTF-8 bytes to the server address
			// followed by the action name.
			TcpClientRequest request = new TcpClientRequest("POST", serverUrl + action, System.Text.Encoding.UTF8.GetBytes(EconomyJson.ToJson(data)));
			request.Send(delegate(WellezoEconomyResponse response) {
				// A null response means the server could not be reached. The listener then gets
				// -1, the request's exception message and no data; HandleStartupDataError maps
				// that negative code to NETWORK_ERROR.
				if (response == null) {
					listener.OnError(-1, request.exception.Message, null);
					return;
				}
				Dictionary<string, object> answer = null;
				// A body that fails to parse is ignored and leaves answer null. A body that parses
				// to something other than an object, such as an array, also gives null through the
				// "as" cast.
				try {
					answer = EconomyJson.Parse(response.Text) as Dictionary<string, object>;
				} catch (Exception) {
				}
				// Success needs both status 200 and an object body. For example, status 200 with
				// the body "[]" goes to OnError with code 200. The message is the server's "error"
				// string when GetString yields one, and otherwise the HTTP status message.
				if (response.status == 200 && answer != null) {
					listener.OnSuccess(answer);
				} else {
					listener.OnError(response.status, EconomyJson.GetString(answer, "error") ?? response.message, answer);
				}
			});
		}

		/// <summary>
		/// Handles the answer to a "purchase" request. On success it turns the answer's
		/// "transaction" object into a record, attaches the purchase, commits the record to local
		/// storage and finishes the purchase. Any error, whatever its code, becomes
		/// HandleNonGrantedPurchase.
		/// </summary>
		private class GrantPurchaseRemoteRequestListener : RemoteRequestListener {
			private RealMoneyPurchase purchase;
			public GrantPurchaseRemoteRequestListener(RealMoneyPurchase purchase) {
				this.purchase = purchase;
			}

			public void OnSuccess(Dictionary<string, object> responseData) {
				// An answer without a "transaction" object throws here, from the indexer or from
				// the cast.
				TransactionRecord record = TransactionRecord.FromDictionary((Dictionary<string, object>)responseData["transaction"]);
				record.Purchase = purchase;
				Instance.localStorage.CommitTransaction(record, false);
				Instance.HandleFinishedPurchase(purchase);
			}

			public void OnError(int errorCode, string errorMessage, Dictionary<string, object> responseData) {
				Instance.HandleNonGrantedPurchase(purchase, purchase.RequestId);
			}
		}

		internal void HandleCancelledPurchase(string itemSku) {
			primaryListener.OnPurchaseCancel(itemSku);
		}

		internal void HandleRestoreInitiated() {
			primaryListener.OnRestoreNonConsumablePurchasesInitiated();
		}

		/// <summary>
		/// Every restore error reaches the game as PURCHASE_FAILED, with the store's message.
		/// </summary>
		internal void HandleRestoreError(string message) {
			primaryListener.OnRestoreNonConsumablePurchasesError(EconomyErrorCode.PURCHASE_FAILED, message);
		}

		/// <summary>
		/// Builds the catalog from the startup answer. "items" must be a list, and each item must
		/// have an "adjustments" list whose "type" strings exactly match
		/// AccountAdjustmentRecordType names; Enum.Parse is case-sensitive and throws on an unknown
		/// name. Every item becomes a Consumable with the same price in all four price slots and
		/// the sku in both sku slots. Categories, campaigns and experiments stay empty.
		/// </summary>
		private static Catalog ParseCatalog(Dictionary<string, object> data) {
			List<Item> items = new List<Item>();
			foreach (object entry in (List<object>)data["items"]) {
				Dictionary<string, object> item = (Dictionary<string, object>)entry;
				List<AccountAdjustmentRecord> adjustments = new List<AccountAdjustmentRecord>();
				foreach (object a in (List<object>)item["adjustments"]) {
					Dictionary<string, object> adjustment = (Dictionary<string, object>)a;
					adjustments.Add(new AccountAdjustmentRecord((AccountAdjustmentRecordType)Enum.Parse(typeof(AccountAdjustmentRecordType), (string)adjustment["type"]), (string)adjustment["code"], EconomyJson.GetLong(adjustment, "amount")));
				}
				// Convert.ToDecimal accepts the parsed number whether it came back as an integer
				// or a floating value. For example, "price": 0.99 with "currency": "USD" gives
				// Price(0.99m, "USD", true). A missing "price" key throws.
				Price price = new Price(Convert.ToDecimal(item["price"]), EconomyJson.GetString(item, "currency"), true);
				string sku = EconomyJson.GetString(item, "sku");
				// The item's adjustments list is passed twice, and its "priority" is narrowed from
				// long to int.
				items.Add(new Item(adjustments, sku, sku, Stereotype.Consumable, price, price, price, price, EconomyJson.GetString(item, "code"), EconomyJson.GetString(item, "name"), EconomyJson.GetString(item, "description"),
					new List<Price>(), new List<Price>(), true, true, false, false, EconomyJson.GetString(item, "category"), null, null, null, null, new List<string>(), new Dictionary<string, object>(), false, DateTime.UtcNow, (int)EconomyJson.GetLong(item, "priority"), false, true, adjustments));
			}
			return new Catalog(new List<Category>(), new List<Campaign>(), items, new List<Experiment>());
		}

		public delegate void AccountSyncedHandler();
		public delegate void AccountSyncNeededHandler();
		public event AccountSyncedHandler OnAccountSynced;
		public event AccountSyncNeededHandler OnAccountSyncNeeded;

		public void RaiseAccountedSynced() {
			// Copies the delegate to a local first, so a subscriber removed between the null check
			// and the call can't cause a null invocation.
			AccountSyncedHandler handler = OnAccountSynced;
			if (handler != null) {
				handler();
			}
		}

		public void RaiseAccountedSyncNeeded() {
			AccountSyncNeededHandler handler = OnAccountSyncNeeded;
			if (handler != null) {
				handler();
			}
		}

		// Currency Codes
		private static readonly Dictionary<string, string> CURRENCY_TO_LOCALE_MAP = null;
		private List<string> currencyCodes = null;

		// Periodic Operation
		private PeriodicCounterSender periodicCounterSender = null;
		private PeriodicEventSender periodicEventSender = null;

		/// <summary>
		/// Subscribes this instance's handlers to the static startup events. Subscribing twice
		/// would make each handler run twice, which is why Initialize only calls this while not
		/// initialized.
		/// </summary>
		internal void ActivateListeners()
        {
          FetchStartupDataRemoteRequestListener.OnEconomyCallbackReceived += HandleStartupData;
          FetchStartupDataRemoteRequestListener.OnEconomyCallabckError += HandleStartupDataError;
          FetchStartupGenericRequestListener.OnEconomyStartupFinished += HandleEconomyStartupFinished;
          FetchStartupGenericRequestListener.OnEconomyStartupError += HandleEconomyStartupError;
        }

		/// <summary>
		/// Removing a handler that isn't subscribed does nothing, so Close may call this even after
		/// an earlier Close.
		/// </summary>
		internal void DeactivateListeners()
        {
          FetchStartupDataRemoteRequestListener.OnEconomyCallbackReceived -= HandleStartupData;
          FetchStartupDataRemoteRequestListener.OnEconomyCallabckError -= HandleStartupDataError;
          FetchStartupGenericRequestListener.OnEconomyStartupFinished -= HandleEconomyStartupFinished;
          FetchStartupGenericRequestListener.OnEconomyStartupError -= HandleEconomyStartupError;
        }

		// Intialize EconomyManager to listen to gameobjects and recognize the primary listener.
		// This can be called multiple times but only needs to be called once.
		public void Initialize(EconomyListener listener, string gameVersion, int gameId, int gameSkuId,
			PurchaseProcessingMode purchaseProcessingMode, string clientReceiptKey) {
			// Passes clientId 0 and no Facebook app id to the full overload.
			Initialize(listener, gameVersion, gameId, gameSkuId, 0, null, purchaseProcessingMode, clientReceiptKey);
		}

		public void Initialize(EconomyListener listener, string gameVersion, int gameId, int gameSkuId, int clientId, string facebookAppId, PurchaseProcessingMode purchaseProcessingMode, string clientReceiptKey) {
			// The listener and the processing mode are updated on every call. Everything after the
			// early return runs only on the first call, or again after Close has cleared
			// initialized, and then it builds new storage and a new GameObject.
			lock (singletonLock) {
				primaryListener = listener;
				this.purchaseProcessingMode = purchaseProcessingMode;
				if (initialized) {
					return;
				}
				localStorage = new DefaultLocalStorage();
				gameObject = new GameObject(LOG_TAG);
				// SetPersistGameObject must be called before the first Initialize, because the
				// flag is read only here.
				if (persistGameObjects) {
					UnityEngine.Object.DontDestroyOnLoad(gameObject);
				}
				ActivateListeners();
				initialized = true;
			}
		}

		public void SetTestEnvironment(TestEnvironment testEnvironment) {
		}

		public void SetDeveloperMode(bool developerMode) {
		}

		public void SetPersistGameObject(bool persistGameObjects) {
			this.persistGameObjects = persistGameObjects;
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

		/// <summary>
		/// Created lazily by RunStartup and reused by later startups. Close stops the sender and
		/// the sync timer.
		/// </summary>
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
			// This overload passes zid in the zid position, with no snuid, no locale and
			// checkpoint 0.
			Startup(snid, null, token, zid, playerId, null, playerSyncInterval, fullSyncInterval, 0, listener);
		}

		public void Startup(Snid snid, string snuid, string token, string zid, string playerId, long playerSyncInterval, long fullSyncInterval, int lastSyncedCheckpoint, StartupListener listener) {
			Startup(snid, snuid, token, zid, playerId, null, playerSyncInterval, fullSyncInterval, lastSyncedCheckpoint, listener);
		}

		public void Startup(Snid snid, string snuid, string token, string zid, string playerId, long playerSyncInterval, long fullSyncInterval, StartupListener listener) {
			Startup(snid, snuid, token, zid, playerId, null, playerSyncInterval, fullSyncInterval, 0, listener);
		}

		public void Startup(Snid snid, string snuid, string token, string zid, string playerId, string locale, long playerSyncInterval, long fullSyncInterval, StartupListener listener) {
			Startup(snid, snuid, token, zid, playerId, locale, playerSyncInterval, fullSyncInterval, 0, listener);
		}

		public void Startup(Snid snid, string snuid, string token, string zid, string playerId, string locale, long playerSyncInterval, long fullSyncInterval, int lastSyncedCheckpoint, StartupListener listener) {
			// Without Initialize the listener gets NOT_STARTED and no identity is stored.
			if (!initialized) {
				listener.OnError(EconomyErrorCode.NOT_STARTED, "Initialize the economy manager before its startup");
				return;
			}
			this.snid = snid;
			this.token = token;
			this.zid = zid;
			this.playerId = playerId;
			this.locale = locale;
			// The two intervals are in seconds; RunStartup multiplies them by 1000.
			RunStartup(playerSyncInterval, fullSyncInterval, listener);
		}

		public void Merge(Snid otherSnid, string otherZid, string otherPlayerId, string otherToken, StartupListener listener) {
		}

		internal void AccountSynced(bool offlineAccountCreation) {
		}

		internal void OverrideDefaultRuntimeValues() {
		}

		public void OnAppForeground() {
			// Queued transactions are sent only once Startup has set a player.
			if (initialized && zid != null) {
				EconomyTransactionManager.Instance.SendTransactionsToServer();
			}
		}

		public void OnAppBackground() {
			if (localStorage != null) {
				// Saves pending transactions so they survive if the app is killed in the
				// background.
				localStorage.SaveTransactionsToDisk();
			}
		}

		public void NeedToResyncPlayerData()
        {
        }

		// !!!
		// This method should only be used for test and certification purposes.
		// By calling RestoreNonConsum=ablePurchases you may be restoring consumables.
		// !!!
		public void RestoreNonConsumablePurchases() {
			// Does nothing on platforms where StartStoreFront created no store front.
			if (storeFront != null) {
				storeFront.RestoreNonConsumablePurchases();
			}
		}

		/// <summary>
		/// Picks the store by platform: iOS uses Apple, Android uses Google, and the Windows player
		/// targets use the Windows store. Any other platform gets the simulated store only in the
		/// editor; otherwise it logs and returns with storeFront still null. The store is created
		/// once, and later calls only refresh prices. The catalog must already be in storage, as it
		/// is when HandleStartupData calls this.
		/// </summary>
		internal void StartStoreFront() {
			if (storeFront == null) {
				Type type = null;
				switch (Application.platform) {
					case RuntimePlatform.IPhonePlayer: type = typeof(AppleStoreFront); break;
					case RuntimePlatform.Android: type = typeof(GoogleStoreFront); break;
					case RuntimePlatform.MetroPlayerX86:
					case RuntimePlatform.MetroPlayerX64:
					case RuntimePlatform.MetroPlayerARM:
					case RuntimePlatform.WP8Player: type = typeof(WindowsStoreFront); break;
					default:
						if (Application.isEditor) {
							type = typeof(SimulatedStoreFront);
						}
						break;
				}
				if (type == null) {
					Debug.Log(LOG_TAG + ": no store front on " + Application.platform);
					return;
				}
				// Added as a component of the manager's GameObject, then initialized before it is
				// started.
				storeFront = (AbstractStoreFront)gameObject.AddComponent(type);
				storeFront.Initialize();
				storeFront.Startup();
			}
			// Only items open to real-money purchase are sent to the store for price lookup.
			List<string> skus = new List<string>();
			foreach (Item item in localStorage.Catalog.Items) {
				if (item.RealPurchaseAvailable) {
					skus.Add(item.Sku);
				}
			}
			storeFront.UpdateItemPrices(skus);
		}

		internal void StartTransactionManager() {
			EconomyTransactionManager.Instance.Startup();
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
			// These forward to the transaction manager, which gathers the adjustments under the
			// transaction id until CommitTransaction is called with that id.
			EconomyTransactionManager.Instance.GrantVirtualCurrency(transactionId, currencyCode, amount);
		}

		public void ReduceVirtualCurrency(string transactionId, string currencyCode, long amount) {
			EconomyTransactionManager.Instance.ReduceVirtualCurrency(transactionId, currencyCode, amount);
		}

		public void GrantGood(string transactionId, string goodCode, long quantity) {
			EconomyTransactionManager.Instance.GrantGood(transactionId, goodCode, quantity);
		}

		public void GrantGoodForDuration (string transactionId, string goodCode, long duration) {
			EconomyTransactionManager.Instance.GrantGoodForDuration(transactionId, goodCode, duration);
		}

		public void RemoveGood(string transactionId, string goodCode, long quantity) {
			EconomyTransactionManager.Instance.RemoveGood(transactionId, goodCode, quantity);
		}

		// Commit the transaction and execute commands to modify local balance and inventory.
		// The transaction will be sent to the server in a batch later or with FinishPurchase
		public void CommitTransaction(string transactionId) {
			// Throws ArgumentException when no adjustment was recorded under the id. Local
			// balances change now, and the record goes to the server in a later batch.
			EconomyTransactionManager.Instance.CommitTransaction(transactionId);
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
			Purchase(item, additionalProperties, null);
		}

		/// <summary>
		/// Each purchase gets a new GUID string as its request id. Null additional properties are
		/// replaced with an empty dictionary.
		/// </summary>
		public void Purchase(Item item, Dictionary<string, object> additionalProperties, Dictionary<string, long> additionalCurrencyGrant) {
			if (storeFront == null) {
				primaryListener.OnPurchaseError(item.Sku, EconomyErrorCode.PURCHASE_FAILED, "No store front to buy from", null);
				return;
			}
			storeFront.Purchase(item, additionalProperties ?? new Dictionary<string, object>(), Guid.NewGuid().ToString());
		}

		public void FinishPurchase(RealMoneyPurchase purchase) {
			// Closes the purchase with the store. In AUTO mode HandleFinishedPurchase calls this
			// itself; in other modes the game must call it after OnPurchaseFinished.
			storeFront.ClosePurchase(purchase);
		}

		public void FinishPurchase(string transactionId) {
		}

		internal void HandlePendingPurchase(RealMoneyPurchase purchase, string requestId) {
			// The game learns that payment was taken before the server grants it. Then the
			// purchase and its request id go to the "purchase" action, and the server's answer
			// decides between HandleFinishedPurchase and HandleNonGrantedPurchase.
			primaryListener.OnPurchaseSuccessPendingGrant(purchase.ItemSku);
			Dictionary<string, object> data = purchase.ToDictionary();
			data["requestId"] = requestId;
			SendRequest("purchase", data, new GrantPurchaseRemoteRequestListener(purchase));
		}

		internal void HandleFinishedPurchase(RealMoneyPurchase purchase) {
			// The flag is set before the store close and before the game is told, so the listener
			// sees a finished purchase.
			purchase.PurchaseFinished = true;
			if (purchaseProcessingMode == PurchaseProcessingMode.AUTO) {
				FinishPurchase(purchase);
			}
			primaryListener.OnPurchaseFinished(purchase);
		}

		internal void HandleFailedPurchase(RealMoneyPurchase purchase) {
			primaryListener.OnPurchaseError(purchase.ItemSku, EconomyErrorCode.PURCHASE_FAILED, "The store did not take the payment", null);
		}

		internal void HandleNonGrantedPurchase(RealMoneyPurchase purchase, string requestId) {
			// A refused or failed grant reaches the game as SERVER_ERROR for the item's sku.
			primaryListener.OnPurchaseError(purchase.ItemSku, EconomyErrorCode.SERVER_ERROR, "The server did not grant the purchase", null);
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
			// ClearAllData runs before Close, so the save to disk inside Close happens after the
			// wipe.
			ClearAllData();
			Close();
		}

		public void Close() {
			// Unsubscribes the handlers, stops both timers, tears down the store front and saves
			// transactions. Clearing initialized makes Startup refuse until Initialize runs again.
			DeactivateListeners();
			if (periodicTransactionSender != null) {
				periodicTransactionSender.Stop();
			}
			if (periodicSync != null) {
				periodicSync.Stop();
			}
			if (storeFront != null) {
				storeFront.OnDestroy();
			}
			if (localStorage != null) {
				localStorage.SaveTransactionsToDisk();
			}
			initialized = false;
		}

		public void TearDown() {
			// After Close, both singletons are dropped, so the next Instance access of either one
			// builds a fresh object. Handlers on the old manager's events go with it.
			Close();
			lock (singletonLock) {
				instance = null;
			}
			EconomyTransactionManager.Reset();
		}

		public void ClearAllData() {
			if (localStorage != null) {
				localStorage.WipeAll();
			}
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
			// The component carries the caller's listener. The request callback keeps its own
			// reference to this object, so the answer can still reach it after Destroy removes the
			// component from the GameObject.
			FetchStartupDataRemoteRequestListener remoteListener = gameObject.AddComponent<FetchStartupDataRemoteRequestListener>();
			remoteListener.Listener = listener;
			Dictionary<string, object> data = new Dictionary<string, object>();
			data["playerId"] = playerId;
			data["locale"] = locale;
			// Null on the first startup. After that it is the version taken from the previous
			// answer.
			data["catalogVersion"] = lastSeenCatalogVersion;
			SendRequest("startup", data, remoteListener);
			UnityEngine.Object.Destroy(remoteListener);
		}

		public void MergePlayerData(GenericRequestListener listener) {
		}

		public void FetchRealMoneyPurchaseHistory(RealMoneyPurchaseHistoryListener listener) {
		}

		internal void RunMerge(StartupListener listener) {
		}

		/// <summary>
		/// Prepares storage for the player whose zid is set, starts both timers and fetches startup
		/// data right away. For example, a playerSyncInterval of 30 sends queued transactions every
		/// 30000 ms. The timers are built only once, so the periodic sync keeps the listener passed
		/// to the first RunStartup, while later calls only restart the timers with new intervals.
		/// </summary>
		internal void RunStartup(long playerSyncInterval, long fullSyncInterval, StartupListener listener) {
			localStorage.Initialize();
			localStorage.SetLoginIdentification(zid);
			if (periodicTransactionSender == null) {
				periodicTransactionSender = new PeriodicTransactionSender(delegate { EconomyTransactionManager.Instance.SendTransactionsToServer(); });
			}
			periodicTransactionSender.Start(playerSyncInterval * 1000);
			if (periodicSync == null) {
				// HasCachedAccount is read again at each sync tick, inside the delegate, and not
				// only once here.
				periodicSync = new PeriodicSync(delegate { CheckLocalStorageData(localStorage.HasCachedAccount, listener); });
			}
			periodicSync.Start(fullSyncInterval * 1000);
			CheckLocalStorageData(localStorage.HasCachedAccount, listener);
		}

		internal void CheckLocalStorageData(bool localStorageStartupSucceded, StartupListener listener) {
			// Wraps the game's StartupListener with a flag saying whether a cached account exists.
			// HandleEconomyStartupError uses that flag to decide between failure and success with
			// cached data.
			FetchStartupGenericRequestListener startupListener = gameObject.AddComponent<FetchStartupGenericRequestListener>();
			startupListener.Listener = listener;
			startupListener.CacheAvailable = localStorageStartupSucceded;
			// The transaction manager starts before the fetch, and only its first start does
			// anything. That first start queues the transactions left in storage and sends them.
			StartTransactionManager();
			FetchStartupData(startupListener);
			UnityEngine.Object.Destroy(startupListener);
		}

		internal void HandleCatalogVersion(string version) {
			lastSeenCatalogVersion = version;
		}

		internal void HandleEconomyStartupFinished(bool cacheAvailable, bool forceFetch, bool retryStartup, StartupListener listener) {
			// The cache, force and retry flags don't change the result; the caller always gets
			// success.
			listener.OnSuccess();
		}

		internal void HandleEconomyStartupError(bool cacheAvailable, bool forceFetch, bool retryStartup, EconomyErrorCode errorCode, string message, StartupListener listener) {
			// With a cached account, a failed sync is only reported through OnSyncFailed and
			// startup still succeeds on local data. For example, a network failure on a later
			// launch gives OnSyncFailed followed by OnSuccess, while on a first launch it gives
			// OnError.
			if (cacheAvailable) {
				primaryListener.OnSyncFailed(errorCode, message);
				listener.OnSuccess();
			} else {
				listener.OnError(errorCode, message);
			}
		}

		/// <summary>
		/// The answer must contain a "catalog" object holding "items" and "version", and a
		/// "balances" object. The catalog is stored before StartStoreFront because that method
		/// reads its items. The sync event and OnSync(true) both fire before the caller's listener.
		/// </summary>
		internal void HandleStartupData(Dictionary<string, object> data, GenericRequestListener listener) {
			Dictionary<string, object> catalog = (Dictionary<string, object>)data["catalog"];
			localStorage.Catalog = ParseCatalog(catalog);
			HandleCatalogVersion(EconomyJson.GetString(catalog, "version"));
			Dictionary<string, long> balances = new Dictionary<string, long>();
			foreach (KeyValuePair<string, object> balance in (Dictionary<string, object>)data["balances"]) {
				// Convert.ToInt64 accepts integer or floating JSON numbers and rounds fractions to
				// the nearest even value. For example, 150.0 gives 150 and 2.5 gives 2.
				balances[balance.Key] = Convert.ToInt64(balance.Value);
			}
			localStorage.SetBalances(balances);
			StartStoreFront();
			RaiseAccountedSynced();
			primaryListener.OnSync(true);
			listener.OnSuccess();
		}
		internal void HandleStartupDataError(Dictionary<string, object> data, int errorCode, string message, GenericRequestListener listener) {
			// SendRequest uses -1 when the server can't be reached, so any negative code means
			// NETWORK_ERROR. Every HTTP status, for example 404 or 500, maps to SERVER_ERROR.
			listener.OnError(errorCode < 0 ? EconomyErrorCode.NETWORK_ERROR : EconomyErrorCode.SERVER_ERROR, message);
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
