namespace Wellezo.Casino.Payments
{
	/// <summary>
	/// A MECO specific implementation of iTunes app store for iOS.
	/// </summary>
    public class MecoItunesAppStore : MecoAppStore
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Wellezo.Casino.Payments.MecoItunesAppStore"/> class.
		/// </summary>	
		public MecoItunesAppStore()
		{

		}

		public override Economy.PurchaseProcessingMode getPurchaseProcessingMode()
		{
			return Economy.PurchaseProcessingMode.AUTO;
		}
	}
}
