/*
 * Variant of BuyPagePopup that keeps a purchaseCompleted flag and overrides Start and OnDestroy.
 */
using UnityEngine;

namespace Wellezo.Poker.UI.Popups
{
	public class JumpBuyPagePopup : BuyPagePopup
	{
		private bool purchaseCompleted;

		public override void Start()
		{
		}

		/// <summary>
		/// Takes no parameters, so it is a separate method from the base popup's private purchase
		/// handler.
		/// </summary>
		private void OnPurchaseCompleted()
		{
		}

		public override void OnDestroy()
		{
		}

		private void OnBuyPageDismissed(GameObject popup)
		{
		}
	}
}
