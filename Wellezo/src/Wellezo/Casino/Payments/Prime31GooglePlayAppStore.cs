using UnityEngine;

namespace Wellezo.Casino.Payments
{
	/// <summary>
	/// A Prime31 specific implementation of Google Play app store.
	/// </summary>
	public class Prime31GooglePlayAppStore : Prime31ComboAppStore
	{

		
		/// <summary>
		/// Initializes a new instance of the <see cref="Wellezo.Casino.Payments.Prime31GooglePlayAppStore"/> class.
		/// </summary>
		public Prime31GooglePlayAppStore()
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
		/// Initialize this instance for Google Play IAP.
		/// </summary>
		protected override void Initialize()
		{

		}
		
		/// <summary>
		/// Tear down this instance for Google Play IAP.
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
	}
}
