using UnityEngine;
using Prime31;

namespace Wellezo.Casino.Payments
{
	/// <summary>
	/// A Prime31 specific implmentaion of iTunes app store for iOS.
	/// </summary>
	public class Prime31ItunesAppStore : Prime31ComboAppStore
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Wellezo.Casino.Payments.Prime31ItunesAppStore"/> class.
		/// </summary>
		public Prime31ItunesAppStore()
		{

		}
		
		/// <summary>
		/// Purchase the specified item with the given quantity.
		/// </summary>
		/// <param name="purchaseableItem">Item.</param>
		/// <param name="quantity">Quantity.</param>
		public override void Purchase(PurchaseableItem purchaseableItem, uint quantity)
		{

		}

		/// <summary>
		/// Initialize this instance for iOS.
		/// </summary>
		protected override void Initialize()
		{

		}

		/// <summary>
		/// Tear down this instance for iOS.
		/// </summary>
		protected override void TearDown()
		{

		}

		/// <summary>
		/// Finishs the purchase.
		/// </summary>
		protected override void FinishPurchase()
		{

		}

		/// <summary>
		/// Handles the verifying ios purchase server response.
		/// </summary>
		/// <param name="transaction">Transaction.</param>
		private void OnVerifyIosPurchase(StoreKitTransaction transaction)
		{

		}

		/// <summary>
		/// Raises the iOS purchase completed event.
		/// </summary>
		/// <param name="successful">If set to <c>true</c> successful.</param>
		private void OnIosPurchaseCompleted(bool successful)
		{

		}
	}
}
