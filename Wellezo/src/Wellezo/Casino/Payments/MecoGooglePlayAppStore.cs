namespace Wellezo.Casino.Payments
{
	/// <summary>
	/// A MECO implementation of an Google Play app store.
	/// </summary>
    public class MecoGooglePlayAppStore : MecoAppStore
	{
		public MecoGooglePlayAppStore()
		{

		}

		public override Economy.PurchaseProcessingMode getPurchaseProcessingMode()
		{
			return Economy.PurchaseProcessingMode.AUTO;
		}
	}
}
