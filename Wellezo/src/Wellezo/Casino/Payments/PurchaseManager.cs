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
		public const string TwiceIsNiceName = "TwiceIsNice";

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
		public AppStore appStore
		{
			get
			{
				return m_appStore;
			}
			private set
			{
				m_appStore = value;
			}
		}

		static Converter<object,string> sGenericToString = delegate (object value) {return value.ToString();};
		
		public PurchaseManager()
		{

		}

		/// <summary>
		/// Takes the in-progress item with the SKU off the list; with no SKU, the item bought last.
		/// </summary>
		private PurchaseableItem TakePurchasedItemInProgress(string itemSku)
		{
			int index = itemSku == null ? this.purchaseItemsInProgress.Count - 1 : this.purchaseItemsInProgress.FindIndex(delegate(PurchaseableItem item) { return item.id == itemSku; });
			if (index == ItemToBeRemovedInvalidIndex)
			{
				return null;
			}
			PurchaseableItem taken = this.purchaseItemsInProgress[index];
			this.purchaseItemsInProgress.RemoveAt(index);
			this.CachePurchasedItemsInProgress();
			return taken;
		}

		private PurchaseableItem FindPurchasedItemInProgress(string itemSku)
		{
			return this.purchaseItemsInProgress.Find(delegate(PurchaseableItem item) { return item.id == itemSku; });
		}

		/// <summary>
		/// The app store for the platform the game runs on, by the store key the levers name.
		/// </summary>
		private static AppStore CreateAppStore()
		{
			if (Application.isEditor)
			{
				return new EditorAppStore();
			}
			string key = CasinoApp.Instance != null ? CasinoApp.Instance.levers.Get(AppStoreLeverKey, DefaultAppStoreKey) : DefaultAppStoreKey;
			switch (Application.platform)
			{
				case RuntimePlatform.IPhonePlayer:
					return key == Prime31AppStoreKey ? (AppStore)new Prime31ItunesAppStore() : new MecoItunesAppStore();
				case RuntimePlatform.Android:
					return key == Prime31AppStoreKey ? (AppStore)new Prime31GooglePlayAppStore() : new MecoGooglePlayAppStore();
				case RuntimePlatform.MetroPlayerX86:
				case RuntimePlatform.MetroPlayerX64:
				case RuntimePlatform.MetroPlayerARM:
				case RuntimePlatform.WP8Player:
					return new MecoWindowsAppStore();
				default:
					return null;
			}
		}
		
		/// <summary>
		/// Store an item that is in progress of purchasing for later retrieval.
		/// This is mainly for Prime31 two stage purchasing.
		/// </summary>
		/// <param name="item">Item.</param>
		public void AddPurchasedItemInProgress(PurchaseableItem item)
		{
			this.purchaseItemsInProgress.Add(item);
			this.CachePurchasedItemsInProgress();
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
			PlayerPrefs.SetString(ItemsInProgressListStorageKey, string.Join(",", this.purchaseItemsInProgress.ConvertAll<string>(delegate(PurchaseableItem item) { return item.id; }).ToArray()));
		}

		/// <summary>
		/// Bind a listener for Twice is nice server response.
		/// </summary>
		/// <param name="user">User.</param>
		public void OnLoginCompleted(Wellezo.Casino.Auth.User user)
		{
			if (this.m_appStore == null)
			{
				this.appStore = CreateAppStore();
			}
			if (this.m_appStore != null)
			{
				this.m_appStore.OnLoginCompleted(user);
			}
			CasinoApp.Instance.features.Request(TwiceIsNiceName, this.OnTwiceIsNiceLoaded);
		}

		/// <summary>
		/// Bind the generic twice is nice response to AppStore server response handler.
		/// </summary>
		/// <param name="feature">Feature.</param>
		/// <param name="name">Name.</param>
		/// <param name="successful">If set to <c>true</c> successful.</param>
		private void OnTwiceIsNiceLoaded(Wellezo.Casino.FeatureFramework.Feature feature, string name, bool successful)
		{
			Wellezo.Dravalin.Service.Dlc.TwiceIsNiceFeature twiceIsNice = feature as Wellezo.Dravalin.Service.Dlc.TwiceIsNiceFeature;
			if (successful && twiceIsNice != null)
			{
				this.verifyPurchase -= twiceIsNice.OnServerResponse;
				this.verifyPurchase += twiceIsNice.OnServerResponse;
			}
		}

		/// <summary>
		/// Remove listener for Twice is nice server response.
		/// </summary>
		/// <param name="user">User.</param>
		public void OnLogout(Wellezo.Casino.Auth.User user)
		{
			if (this.m_appStore != null)
			{
				this.m_appStore.OnLogout(user);
			}
			Wellezo.Dravalin.Service.Dlc.TwiceIsNiceFeature twiceIsNice = CasinoApp.Instance.features.GetFeature<Wellezo.Dravalin.Service.Dlc.TwiceIsNiceFeature>(TwiceIsNiceName);
			if (twiceIsNice != null)
			{
				this.verifyPurchase -= twiceIsNice.OnServerResponse;
			}
			this.purchaseItemsInProgress.Clear();
			this.CachePurchasedItemsInProgress();
		}

		//Kickoff a get products request asynchronously
		public void GetProductsAsync()
		{
			if (this.m_appStore != null)
			{
				this.m_appStore.GetProducts();
			}
		}

		public void OnGetProducts( Wellezo.Casino.Utility.CheckableDictionary products )
		{
			if (this.getProductsCompleted != null)
			{
				this.getProductsCompleted(products);
			}
		}

		public void PurchaseAsync(PurchaseableItem product)
		{
			this.NotifyPurchaseAttempted(product);
			if (this.purchaseItemsInProgress.Count > 0)
			{
				this.NotifyPurchaseFailedBeforeAppStore(product, InProgressErrorMessage);
			}
			else if (this.m_appStore == null)
			{
				this.NotifyPurchaseFailedBeforeAppStore(product, "The app store is not loaded");
			}
			else if (!this.m_appStore.IsProductInCatalog(product.id))
			{
				this.NotifyPurchaseFailedBeforeAppStore(product, "Product " + product.id + " is not in the app store catalog");
			}
			else
			{
				this.AddPurchasedItemInProgress(product);
				if (this.purchaseStarted != null)
				{
					this.purchaseStarted(product);
				}
				this.m_appStore.Purchase(product);
			}
		}

		public void NotifyPurchaseAttempted(PurchaseableItem item)
		{
			if (this.purchaseAttempted != null)
			{
				this.purchaseAttempted(item);
			}
		}

		public void NotifyPurchaseWarning(string itemSku)
		{
			if (this.purchaseWarning != null)
			{
				this.purchaseWarning(this.FindPurchasedItemInProgress(itemSku));
			}
		}

		public void NotifyPurchasePendingApproval(string itemSku)
		{
			if (this.purchasePendingApproval != null)
			{
				this.purchasePendingApproval(this.FindPurchasedItemInProgress(itemSku));
			}
		}

		public void NotifyPurchaseCanceled(string itemSku = null)
		{
			PurchaseableItem item = this.TakePurchasedItemInProgress(itemSku);
			if (this.purchaseCanceled != null)
			{
				this.purchaseCanceled(item);
			}
		}

		public void NotifyPurchaseFailed(string message, string itemSku = null, Dictionary<string,string> failureDetails = null)
		{
			PurchaseableItem item = this.TakePurchasedItemInProgress(itemSku);
			if (this.purchaseFailed != null)
			{
				this.purchaseFailed(item, message, failureDetails);
			}
		}

		public void NotifyPurchaseFailedBeforeAppStore(PurchaseableItem item, string message)
		{
			if (this.purchaseFailedPreAppStore != null)
			{
				this.purchaseFailedPreAppStore(item, message);
			}
		}

		public void NotifyPurchaseVerificationFailed(string itemSku, string message)
		{
			PurchaseableItem item = this.TakePurchasedItemInProgress(itemSku);
			if (this.purchaseVerificationFailed != null)
			{
				this.purchaseVerificationFailed(item, message);
			}
		}

		public void NotifyPurchaseApprovedByAppstore(string itemSku)
		{
			if (this.purchaseApprovedByAppStore != null)
			{
				this.purchaseApprovedByAppStore(this.FindPurchasedItemInProgress(itemSku));
			}
		}

		public void NotifyPurchaseConsumed(string itemSku)
		{
			if (this.purchaseConsumed != null)
			{
				this.purchaseConsumed(this.FindPurchasedItemInProgress(itemSku));
			}
		}

		public void NotifyPurchaseComplete(long amount, long quantity, PurchaseableItem.ProductType productType, string itemSku, string receiptData = "", string receiptSignature = "", double revenue = 0)
		{
			PurchaseableItem item = this.TakePurchasedItemInProgress(itemSku);
			PlayerPrefs.SetString(LastPurchaseTimeStorageKey, DateTime.UtcNow.ToString("o"));
			if (this.purchaseCompleted != null)
			{
				this.purchaseCompleted(amount, quantity, productType, itemSku, item);
			}
			if (item != null)
			{
				item.NotifyPurchased(amount, quantity);
			}
		}

		/// <summary>
		/// Verify the purchase response from server.
		/// </summary>
		/// <param name="response">Resonse.</param>
		public void VerifyPurchaseResponse(Wellezo.Casino.Utility.CheckableDictionary response)
		{
			if (this.verifyPurchase != null)
			{
				this.verifyPurchase(response);
			}
		}

		/// <summary>
		/// Notifies listeners that the app store catalog has been updated.
		/// </summary>
		public void NotifyAppStoreCatalogUpdated()
		{
			if (this.appStoreCatalogUpdated != null)
			{
				this.appStoreCatalogUpdated();
			}
		}
	}
}
