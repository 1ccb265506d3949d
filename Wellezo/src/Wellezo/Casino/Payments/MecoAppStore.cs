using System;
using System.Collections.Generic;

namespace Wellezo.Casino.Payments
{
	/// <summary>
	/// A base class for all Meco app store implementations.
	/// </summary>
    public abstract class MecoAppStore : AppStore, System.IDisposable, Economy.EconomyListener, Economy.StartupListener
	{
		public const string Channel = "MecoAppStore";
		
		public const string ProductionEnvironmentLeverKey = "feature.UnifiedClient.CasinoProduction";
		
		public const string MecoSyncIntervalLeverKey = "feature.UnifiedClient.MecoSyncInterval";
		public const string MecoFullSyncThresholdLeverKey = "feature.UnifiedClient.MecoFullSyncThreshold";
		
		private const string TransactionIdentifierKey = "transactionIdentifier";
		private const string ChipPurchaseResponseKey = "ChipPurchaseResponse";
		private const string ErrorKey = "err";
		private const string ResultKey = "res";
		private const string ChipAmountKey = "amount";
		private const string TotalChipKey = "total_chip";
		private const string TotalGoldKey = "total_gold";
		private const string PurchaseRejectKey = "reject";
		private const string ChipPurchaseRequestKey = "chipPurchaseRequest";
		
		private const int ChipProductErrorNoError = 1;

		private Dictionary<string, object> purchaseVerification;
        private Economy.PurchaseProcessingMode m_purchaseProcessingMode = Economy.PurchaseProcessingMode.AUTO;

        public Economy.PurchaseProcessingMode purchaseProcessingMode
        {
            get { return m_purchaseProcessingMode; }
            private set { m_purchaseProcessingMode = value; }
        }

        /// <summary>
        /// Returns the purchase processing mode to use, provided by each platform specific inheriters.
        /// </summary>
        /// <returns></returns>
        /// <remarks>
        /// Child classes should override this method to return the appropriate purchase processing mode.
        /// This method defaults to AUTO since all of our mobile apps usually have their own receipt
        /// validation (either on the client or the server) to ensure that the receipts are validated.
        /// </remarks>
        public abstract Economy.PurchaseProcessingMode getPurchaseProcessingMode();

        /// <summary>
        /// Initializes a new instance of the <see cref="Wellezo.Casino.Payments.MecoAppStore"/> class.
        /// </summary>
        public MecoAppStore()
        {
          this.InitializeMECO();
        }

		/// <summary>
		/// Releases all resource used by the <see cref="Wellezo.Casino.Payments.MecoAppStore"/> object.
		/// </summary>
		public void Dispose()
		{
			Economy.EconomyManager.Instance.TearDown();
		}
		

		/// <summary>
		/// The economy library's catalog item sold under a product id, or null when it sells none.
		/// </summary>
		private static Economy.Item GetCatalogItem(string productId)
		{
			Economy.Catalog catalog = Economy.EconomyManager.Instance.Catalog;
			return catalog != null ? catalog.GetItem(productId) : null;
		}

		public override bool IsProductInCatalog(string productId)
		{
			return GetCatalogItem(productId) != null;
		}

		public override string GetPriceInStoreLocale(string productId)
		{
			Economy.Item item = GetCatalogItem(productId);
			return item != null && item.LocalizedPrice != null ? item.LocalizedPrice.DisplayPrice : null;
		}

		public override Price GetPriceDetailsInStorelocale(string productId)
		{
			Economy.Item item = GetCatalogItem(productId);
			return item != null && item.LocalizedPrice != null ? new Price(item.LocalizedPrice) : null;
		}

		/// <summary>
		/// Initializes the <see cref="Wellezo.Casino.Payments.MecoAppStore"/> class.
		/// </summary>
		private void InitializeMECO()
		{
			this.purchaseProcessingMode = this.getPurchaseProcessingMode();
			Economy.EconomyManager.Instance.SetPersistGameObject(true);
			Economy.EconomyManager.Instance.Initialize(this, UnityEngine.Application.version, 0, 0, this.purchaseProcessingMode, null);
		}


		/// <summary>
		/// Starts the ME commerce client library
		/// </summary>
		/// <param name="user">The <see cref="Wellezo.Casino.Auth.User"/> user to login MECO as.</param>
		private void StartMECO(Wellezo.Casino.Auth.User user)
		{
			this.InitializeMECO();
			Economy.EconomyManager economy = Economy.EconomyManager.Instance;
			economy.SetServerUrl(ServerConfig.activeServer.baseUrl + "/economy/");
			string zid = user.userData.zid;
			Economy.Snid snid = (Economy.Snid)int.Parse(user.userData.snid.value);
			long syncInterval = CasinoApp.Instance.levers.Get(MecoSyncIntervalLeverKey, 0L);
			long fullSyncThreshold = CasinoApp.Instance.levers.Get(MecoFullSyncThresholdLeverKey, 0L);
			economy.Startup(snid, zid, user.accessToken != null ? user.accessToken.token : null, zid, zid, syncInterval, fullSyncThreshold, this);
		}

		/// <summary>
		/// When user has completed the login sequence or logged in
		/// </summary>
		/// <param name="user">The logged in user</param>
        public override void OnLoginCompleted(Wellezo.Casino.Auth.User user)
		{
			this.StartMECO(user);
		}

		
		/// <summary>
		/// When user has logged out
		/// </summary>
		/// <param name="user">The logged out user</param>
        public override void OnLogout(Wellezo.Casino.Auth.User user)
		{
			Economy.EconomyManager.Instance.TearDown();
		}


		/// <summary>
		/// Purchase the specified item with the given quantity.
		/// </summary>
		/// <param name="purchaseableItem">Item.</param>
		/// <param name="quantity">Quantity.</param>
		public override void Purchase(PurchaseableItem purchaseableItem, uint quantity = 1)
		{
			Economy.Item item = GetCatalogItem(purchaseableItem.id);
			if (item == null)
			{
				this.OnPurchaseFailed("Product " + purchaseableItem.id + " is not in the catalog");
				return;
			}
			Dictionary<string, object> properties = new Dictionary<string, object>();
			properties["quantity"] = quantity;
			Economy.EconomyManager.Instance.Purchase(item, properties);
		}

		/// <summary>
		/// Called when the Meco SDK wants to notify the client of a failed transaction
		/// </summary>
		/// <param name="transactionRecord">Transaction record.</param>
		/// <param name="errorCode">Error code.</param>
		/// <param name="message">Message.</param>
		public void OnTransactionFailed(Economy.TransactionRecord transactionRecord, Economy.EconomyErrorCode errorCode, string message)
		{
			Wellezo.Core.Util.Log.Info(Channel + ": transaction " + transactionRecord.TransactionIdentifier + " failed: " + message);
		}


		/// <summary>
		/// Called when the transaction has finished with a warning, such as balance mismatch
		/// </summary>
		/// <param name="transactionRecord">Transaction record.</param>
		public void OnTransactionWarning(Economy.TransactionRecord transactionRecord)
		{
			
		}
		
		/// <summary>
		/// Called when the transaction has finished successfully
		/// </summary>
		/// <param name="transactionRecord">Transaction record.</param>
		public void OnTransactionFinished(Economy.TransactionRecord transactionRecord)
		{
			
		}

		/// <summary>
		/// Called when the MECO SDK wants to notify the client that non-consumable purchases
		/// have been successfully restored.
		/// </summary>
		public void OnRestoreNonConsumablePurchasesInitiated()
		{
			
		}
		
		/// <summary>
		/// Called when the MECO SDK wants to notify the client that non-consumable purchases have failed
		/// to restore.
		/// </summary>
		/// <param name="errorCode">The error code if the error came from Meco</param>
		/// <param name="message">Error message if available.</param>
		public void OnRestoreNonConsumablePurchasesError(Economy.EconomyErrorCode errorCode, string message)
		{
			
		}
		
		/// <summary>
		/// Called when the MECO SDK wants to notify the client that the user cancelled a purchase
		/// </summary>
		/// <param name="itemSku">The SKU of the item that was intended for purchase</param>
		public void OnPurchaseCancel(string itemSku)
		{
			PurchaseManager.Instance.NotifyPurchaseCanceled(itemSku);
		}
		
		/// <summary>
		/// Called when the MECO SDK wants to notify the client that a purchase flow
		/// has completed with a warning.
		/// </summary>
		/// <param name="itemSku">The SKU of the item that was intended for purchase.</param>
		public void OnPurchaseWarning(string itemSku)
		{
			PurchaseManager.Instance.NotifyPurchaseWarning(itemSku);
		}
		
		/// <summary>
		/// Called when the MECO SDK wants to notify the client that a purchase flow requires
		/// additional confirmation before being approved by the App Store.
		/// </summary>
		/// <param name="itemSku">The SKU of the item that was intended for purchase.</param>
		public void OnPurchasePendingApproval(string itemSku)
		{
			PurchaseManager.Instance.NotifyPurchasePendingApproval(itemSku);
		}
		
		/// <summary>
		/// Called when the Meco SDK wants to notify the client that a purchase has been successfully processed
		/// with the app store.
		/// </summary>
		/// <param name="itemSku">The SKU of the item that was intended for purchase.</param>
		public void OnPurchaseSuccessPendingGrant(string itemSku)
		{
			PurchaseManager.Instance.NotifyPurchaseApprovedByAppstore(itemSku);
		}
		
		/// <summary>
		/// Called when the Meco SDK wants to notify the client that a purchase has failed
		/// </summary>
		/// <param name="itemSku">The SKU of the item that was intended for purchase</param>
		/// <param name="errorCode">The error code if available.</param>
		/// <param name="message">Error message if available.</param>
		public void OnPurchaseError(string itemSku, Economy.EconomyErrorCode errorCode, string message)
		{
			this.OnPurchaseError(itemSku, errorCode, message, null);
		}
		
		/// <summary>
		/// Called when the Meco SDK wants to notify the client that a purchase has failed
		/// </summary>
		/// <param name="itemSku">The SKU of the item that was intended for purchase</param>
		/// <param name="errorCode">The error code if available.</param>
		/// <param name="message">Error message if available.</param>
		/// <param name="additionalDetails">Additional details that can be provided by Meco about the failure.</param>
		public void OnPurchaseError(string itemSku, Economy.EconomyErrorCode errorCode, string message, Dictionary<string, string> additionalDetails)
		{
			PurchaseManager.Instance.NotifyPurchaseFailed(message, itemSku, additionalDetails);
		}
		
		/// <summary>
		/// Called when the Meco SDK wants to notify the client that a purchase has succeeded
		/// </summary>
		/// <param name="purchase">The realMoneyPurchase.</param>
		public void OnPurchaseFinished(Economy.RealMoneyPurchase purchase)
		{
			this.VerifyPurchase(purchase);
		}


		/// <summary>
		/// Called when the Meco SDK wants to notify the client that sync failed
		/// </summary>
		/// <param name="errorCode">The error code if available.</param>
		/// <param name="message">Error message if available.</param>
		public void OnSyncFailed(Economy.EconomyErrorCode errorCode, string message)
		{
			
		}
		
		/// <summary>
		/// Called when the Meco SDK wants to notify the client that sync succeeded
		/// </summary>
		/// <param name="fullSync">True if the sync that finished was a full sync and false otherwise.</param>
		public void OnSync(bool fullSync)
		{
			
		}

		/// <summary>
		/// When the custom settings are successfully set
		/// </summary>
		public void OnSuccess()
		{
			PurchaseManager.Instance.NotifyAppStoreCatalogUpdated();
		}

		/// <summary>
		/// Called when the Meco SDK wants to notify the client that setting the custom settings failed
		/// </summary>
		/// <param name="errorCode">The error code.</param>
		/// <param name="errorMessage">Error message.</param>
		public void OnError(Economy.EconomyErrorCode errorCode, string errorMessage)
		{
			Wellezo.Core.Util.Log.Info(Channel + ": the store did not start: " + errorMessage);
		}
		
		/// <summary>
		/// Verify completed purchase's receipt.
		/// </summary>
		/// <param name="purchase">Purchase.</param>
		public void VerifyPurchase(Economy.RealMoneyPurchase purchase)
		{
			this.purchaseVerification = purchase.ToDictionary();
			string transactionKey;
			switch (UnityEngine.Application.platform)
			{
				case UnityEngine.RuntimePlatform.IPhonePlayer: transactionKey = PaymentVerificationRequest.IosTransactionKey; break;
				case UnityEngine.RuntimePlatform.Android: transactionKey = PaymentVerificationRequest.AndroidTransactionKey; break;
				default: transactionKey = PaymentVerificationRequest.WindowsTransactionKey; break;
			}
			new PaymentVerificationRequest(ChipPurchaseRequestKey, purchase.TransactionIdentifier, transactionKey, purchase.ReceiptData, purchase.ReceiptSignature, false)
				.Send(null, this.HandleSuccessfulPurchaseRequest, this.HandleFailedPurchaseRequest);
		}
		
		/// <summary>
		/// Tear down all the purchase chip related variables and broadcast a purchase failure notification before
		/// AppStore gets invovled in a purchase.
		/// </summary>
		/// <param name="message">Failure message.</param>
		private void OnPurchaseFailed(string message)
		{
			this.purchaseVerification = null;
			PurchaseManager.Instance.NotifyPurchaseFailed(message);
		}
		

		/// <summary>
		/// Handles the failed purchase chip request.
		/// </summary>
		/// <param name="response">Chip purchase request response.</param>
		private void HandleFailedPurchaseRequest(Wellezo.Casino.Network.AjaxResponse response)
		{
			string sku = this.purchaseVerification != null ? (string)this.purchaseVerification["sku"] : null;
			this.purchaseVerification = null;
			PurchaseManager.Instance.NotifyPurchaseVerificationFailed(sku, response.message);
		}
		
		
		/// <summary>
		/// Handles the successful purchase chip request.
		/// </summary>
		/// <param name="response">Chip purchase request response.</param>
		private void HandleSuccessfulPurchaseRequest(Wellezo.Casino.Network.AjaxResponse response)
		{
			Wellezo.Casino.Utility.CheckableDictionary chipResponse = response.responseData.GetChecked<Wellezo.Casino.Utility.CheckableDictionary>(ChipPurchaseResponseKey, null);
			Wellezo.Casino.Utility.CheckableDictionary result = chipResponse != null ? chipResponse.GetChecked<Wellezo.Casino.Utility.CheckableDictionary>(ResultKey, null) : null;
			if (result == null || chipResponse.GetChecked<int>(ErrorKey, 0) != ChipProductErrorNoError || result.GetChecked<bool>(PurchaseRejectKey, false))
			{
				this.HandleFailedPurchaseRequest(response);
				return;
			}
			PurchaseManager.Instance.VerifyPurchaseResponse(response.responseData);
			string sku = (string)this.purchaseVerification["sku"];
			long quantity = System.Convert.ToInt64(this.purchaseVerification["quantity"]);
			string receipt = this.purchaseVerification["receipt"] as string;
			string signature = this.purchaseVerification["signature"] as string;
			this.purchaseVerification = null;
			PurchaseManager.Instance.NotifyPurchaseConsumed(sku);
			PurchaseManager.Instance.NotifyPurchaseComplete(result.GetChecked<long>(ChipAmountKey, 0), quantity, PurchaseableItem.ProductType.Chips, sku, receipt ?? "", signature ?? "");
		}
	}
}
