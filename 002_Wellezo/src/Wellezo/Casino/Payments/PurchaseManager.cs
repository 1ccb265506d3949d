using System;
using System.Collections.Generic;
using Wellezo.Casino.Network;
using Wellezo.Casino.Utility;
using UnityEngine;
using Wellezo.Casino.FeatureFramework;

namespace Wellezo.Casino.Payments
{
	public class PurchaseManager : Singleton<PurchaseManager>
	{
		public delegate void VerifyPurchaseHandler(Wellezo.Casino.Utility.CheckableDictionary response);
		public delegate void GetProductsCompletedHandler( Wellezo.Casino.Utility.CheckableDictionary products );
		public delegate void PurchaseStartedHandler(PurchaseableItem purchaseItem);
		public delegate void PurchaseFailedHandler(PurchaseableItem purchaseItem, string message, Dictionary<string, string> failureDetails);
		public delegate void PurchaseCanceledHandler(PurchaseableItem purchaseItem);
		public delegate void PurchaseCompletedHandler(long amount, long quantity, PurchaseableItem.ProductType productType, string purchaseItemId, PurchaseableItem item);
		public delegate void AppStoreCatalogUpdatedHandler();
		
		//For an item not existing in the App Store, or when the store controller is not loaded yet
		public delegate void PurchaseFailedPreAppStoreHandler(PurchaseableItem purchaseItem, string message);
		//For an item failing verification
		public delegate void PurchaseVerificationFailedHandler(PurchaseableItem purchaseItem, string message);
		//For an item successfully purchased at the app store, before confirmation of delivery
		public delegate void PurchaseApprovedByAppStoreHandler(PurchaseableItem purchaseItem);
		//For an item that has been confirmed as shipped, and should be consumed for if appropriate
		public delegate void PurchaseConsumedHandler(PurchaseableItem purchaseItem);
		//For an item that has been purchased but requires additional authorization before it can be delivered
		public delegate void PurchasePendingApprovalHandler(PurchaseableItem purchaseItem);
		//For an item that may have received a warning from the app store
		public delegate void PurchaseWarningHandler(PurchaseableItem purchaseItem);
		
		//On first call to NotifyPurchaseAttempted, after user has tapped on an item but before we start validating with our own systems or with the App Store
		public delegate void PurchaseAttemptedHandler(PurchaseableItem purchaseItem);

		public const string Channel = "PurchaseManager";

		public const string LastPurchaseTimeStorageKey = "LastPurchaseTime";
		public const string AppStoreLeverKey = "feature.UnifiedClient.AppStoreName";
		public const string MecoAppStoreKey = "meco";
		public const string Prime31AppStoreKey = "prime31";
		public const string DefaultAppStoreKey = MecoAppStoreKey;
		public const string ItemsInProgressListStorageKey = "ItemsInProgress";

		/// <summary>
		/// The error message when user tries to purchase an item while a purchase
		/// is in progress.
		/// </summary>
		private const string InProgressErrorMessage = "Trying to make a purchase when one is already in progress";
		
		/// <summary>
		/// Value to represent an invalid index when removing item from a list.
		/// </summary>
		private const int ItemToBeRemovedInvalidIndex = -1;

		private List<PurchaseableItem> purchaseItemsInProgress = new List<PurchaseableItem>();

		public event GetProductsCompletedHandler getProductsCompleted;
		public event PurchaseStartedHandler purchaseStarted;
		public event VerifyPurchaseHandler verifyPurchase;
		public event PurchaseFailedHandler purchaseFailed;
		public event PurchaseCanceledHandler purchaseCanceled;
		public event PurchaseCompletedHandler purchaseCompleted;
		public event AppStoreCatalogUpdatedHandler appStoreCatalogUpdated;
		
		public event PurchaseFailedPreAppStoreHandler purchaseFailedPreAppStore;
		public event PurchaseVerificationFailedHandler purchaseVerificationFailed;
		public event PurchaseAttemptedHandler purchaseAttempted;
		public event PurchaseWarningHandler purchaseWarning;
		public event PurchaseApprovedByAppStoreHandler purchaseApprovedByAppStore;
		public event PurchaseConsumedHandler purchaseConsumed;
		public event PurchasePendingApprovalHandler purchasePendingApproval;
		
		//Our app store instance
		private AppStore m_appStore;
		private AppStore appStore
		{
			set
			{
				m_appStore = value;
			}
		}

		static Converter<object,string> sGenericToString = delegate (object value) {return value.ToString();};
		
		public PurchaseManager()
		{

		}
		
		/// <summary>
		/// Store an item that is in progress of purchasing for later retrieval.
		/// This is mainly for Prime31 two stage purchasing.
		/// </summary>
		/// <param name="item">Item.</param>
		public void AddPurchasedItemInProgress(PurchaseableItem item)
		{

		}
		
		/// <summary>
		/// Caches the purchased items in progress. Meco purchases are asychronous thus we should
		/// wait for onPurchaseFinished event to remove the item from the list but for Prime31's
		/// UnifiedClientPurchaseProcessor we call delegate call buyItem directly thus we don't have
		/// to wait for the first async purchase to finish also we want to catch the failure as well.
		/// This method is mainly for Prime31.
		/// </summary>
		private void CachePurchasedItemsInProgress()
		{

		}

		/// <summary>
		/// Bind a listener for Twice is nice server response.
		/// </summary>
		/// <param name="user">User.</param>
		public void OnLoginCompleted(Wellezo.Casino.Auth.User user)
		{

		}

		/// <summary>
		/// Bind the generic twice is nice response to AppStore server response handler.
		/// </summary>
		/// <param name="feature">Feature.</param>
		/// <param name="name">Name.</param>
		/// <param name="successful">If set to <c>true</c> successful.</param>
		private void OnTwiceIsNiceLoaded(Wellezo.Casino.FeatureFramework.Feature feature, string name, bool successful)
		{

		}

		/// <summary>
		/// Remove listener for Twice is nice server response.
		/// </summary>
		/// <param name="user">User.</param>
		public void OnLogout(Wellezo.Casino.Auth.User user)
		{
			
		}

		//Kickoff a get products request asynchronously
		public void GetProductsAsync()
		{

		}

		public void OnGetProducts( Wellezo.Casino.Utility.CheckableDictionary products )
		{ 

		}

		public void PurchaseAsync(PurchaseableItem product)
		{

		}

		public void NotifyPurchaseAttempted(PurchaseableItem item)
		{

		}

		public void NotifyPurchaseWarning(string itemSku)
		{ 

		}

		public void NotifyPurchasePendingApproval(string itemSku)
		{ 

		}

		public void NotifyPurchaseCanceled(string itemSku = null)
		{

		}

		public void NotifyPurchaseFailed(string message, string itemSku = null, Dictionary<string,string> failureDetails = null)
		{

		}

		public void NotifyPurchaseFailedBeforeAppStore(PurchaseableItem item, string message)
		{

		}

		public void NotifyPurchaseVerificationFailed(string itemSku, string message)
		{

		}

		public void NotifyPurchaseApprovedByAppstore(string itemSku)
		{

		}

		public void NotifyPurchaseConsumed(string itemSku)
		{

		}

		public void NotifyPurchaseComplete(long amount, long quantity, PurchaseableItem.ProductType productType, string itemSku, string receiptData = "", string receiptSignature = "", double revenue = 0)
		{

		}

		/// <summary>
		/// Verify the purchase response from server.
		/// </summary>
		/// <param name="response">Resonse.</param>
		public void VerifyPurchaseResponse(Wellezo.Casino.Utility.CheckableDictionary response)
		{

		}

		/// <summary>
		/// Notifies listeners that the app store catalog has been updated.
		/// </summary>
		public void NotifyAppStoreCatalogUpdated()
		{

		}
	}
}
