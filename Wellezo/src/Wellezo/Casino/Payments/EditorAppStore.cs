namespace Wellezo.Casino.Payments
{
	/// <summary>
	/// An Application store for use with in application.
	/// </summary>
	public class EditorAppStore : AppStore
	{
		public const string Channel = "EditorAppStore";
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Wellezo.Casino.Payments.EditorAppStore"/> class.
		/// </summary>
		public EditorAppStore()
		{

		}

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
		/// Purchases the specified item.
		/// </summary>
		/// <param name="purchaseableItem">Item.</param>
		/// <param name="quantity">Item's quantity.</param>
		public override void Purchase(PurchaseableItem purchaseableItem, uint quantity = 1)
		{
			PurchaseManager.Instance.NotifyPurchaseFailedBeforeAppStore(purchaseableItem, "The editor has no app store");
		}

		/// <summary>
		/// The editor sells nothing: no product is in its catalog.
		/// </summary>
		public override bool IsProductInCatalog(string productId)
		{
			return false;
		}

		public override string GetPriceInStoreLocale(string productId)
		{
			return null;
		}

		public override Price GetPriceDetailsInStorelocale(string productId)
		{
			return null;
		}
	}
}
