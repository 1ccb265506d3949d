namespace Wellezo.Casino.Payments
{
	/// <summary>
	/// An Amazon specific implementation of Kindle app store.
	/// </summary>
    public class MecoKindleAppStore : MecoAppStore
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Wellezo.Casino.Payments.MecoKindleAppStore"/> class.
		/// </summary>
		public MecoKindleAppStore()
		{

		}

		public override Economy.PurchaseProcessingMode getPurchaseProcessingMode()
		{
			return Economy.PurchaseProcessingMode.AUTO;
		}
	}
}
