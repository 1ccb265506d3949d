namespace Wellezo.Casino.Payments
{
	/// <summary>
	/// A Microsoft specific implemetation of Windows app store.
	/// </summary>
    public class MecoWindowsAppStore : MecoAppStore
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Wellezo.Casino.Payments.MecoWindowsAppStore"/> class.
		/// </summary>
		public MecoWindowsAppStore()
		{

		}

		public override Economy.PurchaseProcessingMode getPurchaseProcessingMode()
		{
			return Economy.PurchaseProcessingMode.AUTO;
		}
	}
}
