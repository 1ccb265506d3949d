using UnityEngine;

namespace Wellezo.Casino.Payments
{
	/// <summary>
	/// A base class for providing application store functionality.
	/// </summary>
	public abstract class AppStore
	{
		public const string Channel = "AppStore";

		/// <summary>
		/// When user has completed the login sequence or logged in
		/// </summary>
		/// <param name="user">The logged in user</param>
		public abstract void OnLoginCompleted(Wellezo.Casino.Auth.User user);

		/// <summary>
		/// When user has logged out
		/// </summary>
        /// <param name="user">The logged out user</param>
		public abstract void OnLogout(Wellezo.Casino.Auth.User user);

		/// <summary>
		/// Purchases the specified product.
		/// </summary>
		/// <param name="purchaseableItem">Purchase item.</param>
		/// <param name="quantity">Quantity.</param>
		public abstract void Purchase(PurchaseableItem purchaseableItem, uint quantity = 1);

		/// <summary>
		/// Determines if a product with the specified product id exists in the catalog of known AppStore items
		/// </summary>
		/// <returns>True if the item exists in the AppStore catalog, false otherwise</returns>
		public abstract bool IsProductInCatalog(string productId);

		/// <summary>
		/// Retrieves the specified item's price from the AppStore in the locale preferred by the store
		/// </summary>
		/// <param name="productId">ProductId of the item whose price we will retrieve</param>
		/// <returns>Price of the item in the AppStore locale</returns>
		public abstract string GetPriceInStoreLocale(string productId);
		
		/// <summary>
		/// Retrieves the specified item's price from the AppStore in the locale preferred by the store
		/// </summary>
		/// <param name="productId">ProductId of the item whose price we will retrieve</param>
		/// <returns>Price of the item in the AppStore locale</returns>
		public abstract Price GetPriceDetailsInStorelocale(string productId);
		
		/// <summary>
		/// Initializes a new instance of the <see cref="AppStore" /> class.
		/// </summary>
		protected AppStore()
		{

		}

		/// <summary>
		/// Get a list of all the products on the AppStore
		/// The SaleItemsFeature must be loaded prior to this method being invoked because the
		/// SaleItemsFeature object loads the products in bulk. This method
		/// has to be called cut off from User.LoginCompleted because it is
		/// possible that the feature is loaded prior to the Login Completed event
		/// </summary>
		public void GetProducts()
		{
			CasinoApp.Instance.features.Request(SaleItemsFeature.Name, this.OnFeatureInitialized);
		}
		
		private void OnFeatureInitialized(Wellezo.Casino.FeatureFramework.Feature feature, string name, bool successful)
		{
			SaleItemsFeature saleItems = feature as SaleItemsFeature;
			PurchaseManager.Instance.OnGetProducts(successful && saleItems != null ? saleItems.productCatalog : new Wellezo.Casino.Utility.CheckableDictionary());
		}
	}
}
