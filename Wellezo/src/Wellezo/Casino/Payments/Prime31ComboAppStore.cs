using System.Collections.Generic;
using UnityEngine;

namespace Wellezo.Casino.Payments
{
	/// <summary>
	/// Prime31ComboAppStore implemetation.
	/// </summary>
	public abstract class Prime31ComboAppStore : AppStore
	{
		public const string Channel = "Prime31ComboAppStore";
		
		protected const string ChipPurchaseResponseKey = "ChipPurchaseResponse";
		protected const string ErrorKey = "err";
		protected const string ResKey = "res";
		protected const string ChipAmountKey = "amount";
		protected const string TotalChipKey = "total_chip";
		protected const string TotalGoldKey = "total_gold";

		protected const bool TwiceIsNice = false;
		protected const int ChipProductErrorNoError = 1;

		protected PurchaseableItem currentPurchase;
		protected Wellezo.Casino.Utility.CheckableDictionary currentPurchaseData;

		protected Dictionary<string, Prime31.IAPProduct> productCatalog;

		protected bool isInitialized;
		
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Wellezo.Casino.Payments.Prime31ComboAppStore"/> class.
		/// </summary>
		protected Prime31ComboAppStore()
		{

		}
		
		public override bool IsProductInCatalog(string productId)
		{
			return this.productCatalog != null && this.productCatalog.ContainsKey(productId);
		}

		public override string GetPriceInStoreLocale(string productId)
		{
			return this.IsProductInCatalog(productId) ? this.productCatalog[productId].price : null;
		}

		public override Price GetPriceDetailsInStorelocale(string productId)
		{
			double price;
			if (!this.IsProductInCatalog(productId) || !double.TryParse(System.Text.RegularExpressions.Regex.Replace(this.productCatalog[productId].price, "[^0-9.]", ""), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out price))
			{
				return null;
			}
			return new Price(price, this.productCatalog[productId].currencyCode);
		}

		/// <summary>
		/// Initialize this instance.
		/// </summary>
		protected abstract void Initialize();

		/// <summary>
		/// Tear down this instance.
		/// </summary>
		protected abstract void TearDown();

		/// <summary>
		/// When user has completed the login sequence or logged in
		/// </summary>
		/// <param name="user">The logged in user</param> 
		public override void OnLoginCompleted(Wellezo.Casino.Auth.User user)
		{

		}

		/// <summary>
		/// When user has logged out
		/// </summary>
		/// <param name="user">The logged out user</param>
		public override void OnLogout(Wellezo.Casino.Auth.User user)
		{

		}

		/// <summary>
		/// Finishs the purchase.
		/// </summary>
		protected abstract void FinishPurchase();
		
		
		/// <summary>
		/// Handles the failed purchase chip request.
		/// </summary>
		/// <param name="response">Chip purchase request response.</param>
		protected void HandleFailedPurchaseRequest(Wellezo.Casino.Network.AjaxResponse response)
		{

		}
		
		
		/// <summary>
		/// Handles the successful purchase chip request.
		/// </summary>
		/// <param name="response">Chip purchase request response.</param>
		protected void HandleSuccessfulPurchaseRequest(Wellezo.Casino.Network.AjaxResponse response)
		{

		}

		/// <summary>
		/// Requests the product data.
		/// </summary>
		protected void RequestProductData()
		{

		}
		
		/// <summary>
		/// Bind iap data to the product catalog data.
		/// </summary>
		/// <param name="feature">Feature.</param>
		/// <param name="name">Name.</param>
		/// <param name="successful">If set to <c>true</c> successful.</param>
		private void FeatureInitialized(Wellezo.Casino.FeatureFramework.Feature feature, string name, bool successful)
		{

		}

		/// <summary>
		/// Notifies purchase manager of product catalog.
		/// </summary>
		/// <param name="products">Products.</param>
		protected void OnProductRequestCompleted(List<Prime31.IAPProduct> products)
		{

		}

		/// <summary>
		/// Tear down all the purchase chip related variables and broadcast a purchase failure notification before
		/// AppStore gets invovled in a purchase.
		/// </summary>
		/// <param name="message">Failure message.</param>
		protected void OnPurchaseFailed(string message)
		{

		}
	}
}
