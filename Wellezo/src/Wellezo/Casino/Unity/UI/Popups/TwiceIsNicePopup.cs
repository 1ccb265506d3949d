/*
 * Offers a doubled chip purchase. Initialize must supply the item, amount, quantity and percentage
 * before the body is filled or a confirm click is tracked. Start signals OnTwiceIsNiceReady to the
 * FSM and registers interest in OnTwiceISniceConfirm, and OnDestroy unregisters it.
 */
using UnityEngine;
using Wellezo.Casino.Network;
using Wellezo.Casino.Payments;
using Wellezo.Casino.Utility;
using Language = Wellezo.Casino.Localization.LocalizationService;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public class TwiceIsNicePopup : TwoButtonPopup 
	{
		public const string TwiceIsNicePopupName = "TwiceIsNicePopup"; // used for UI lookup
		private const string PurchaseConfirmationPopupName = "PurchaseConfirmation";
		
		private const string TwiceIsNiceBodyKey = "twiceisnice.body";
		private const string ChipProductsKey = "chip_products";
		
		private long amount = 0;
		private long quantity = 0;
		private double percentage = 0;
		private PurchaseableItem purchaseableItem = null;
		
		public void Initialize(PurchaseableItem purchaseableItem, long amount, long quantity, double percentage)
		{
			this.purchaseableItem = purchaseableItem;
			this.amount = amount;
			this.quantity = quantity;
			this.percentage = percentage;
		}
		
		#region Overridden Methods
		
		public override void Start()
		{
			base.Start();
			this.fsm.SendEvent("OnTwiceIsNiceReady");
			EventDispatch.RegisterInterest("OnTwiceISniceConfirm", this);
		}
		
		public override void OnDestroy()
		{
			EventDispatch.UnregisterInterest("OnTwiceISniceConfirm", this);
			base.OnDestroy();
		}
		
		#endregion
		
		#region Private Methods
		
		/// <summary>
		/// Ignores the catalog it is given: it fills the body from the Initialize values and then
		/// opens the purchase confirmation.
		/// </summary>
		private void OnGetSaleItems(CheckableDictionary productCatalog)
		{
			this.FillBodyLabel();
			
			this.PopupConfirmationDialog();
		}
		
		private void FillBodyLabel()
		{			
			// Example: percentage 100, quantity 2000000 and amount 10 are formatted as "100",
			// "2,000,000" and "10" in an English culture.
			string bodyText = Language.GetWithParams(TwiceIsNiceBodyKey, this.percentage.ToString("F0"), this.quantity.ToString("N0"), this.amount.ToString("N0"));
				
			this.Body = bodyText;
		}
		
		public void OnConfirmPurchaseClick()
		{
			this.ProcessZtrack("double_chip_trigger", "tnc", "before_after", "click");
			// Reads purchaseableItem, so Initialize must already have set it.
			this.ProcessZtrack("double_chip_ui", "bonus_" + this.purchaseableItem.getItemIdentifier, "offered_" + this.quantity.ToString(), "click" );
			this.Dismiss();
		}
		
		public void OnPurchaseCompleted(long amount, long quantity, PurchaseableItem.ProductType productType, string purchaseItemId, PurchaseableItem item)
		{
			this.Dismiss();
		}

		public void OnCancelDialogClick()
		{
			this.Dismiss();
		}
		
		private void PopupConfirmationDialog()
		{
			PurchaseableItem item = PurchaseableFactory.createChipCatalogItem(this.quantity);
			// The new item's onPurchased dismisses this popup once that purchase completes.
			item.onPurchased += this.OnPurchaseCompleted;
			
			this.SendMessageUpwards("LoadPopup", PurchaseConfirmationPopupName);
		}
		
		/// <summary>
		/// Only zClass is passed on, as a TrackStats message up the hierarchy.
		/// </summary>
		private void ProcessZtrack(string zClass, string zFamily, string zGenus, string zValue)
		{
			this.SendMessageUpwards("TrackStats", zClass);
		}
		#endregion

		private void OnPopupDestroyed(GameObject popup)
		{

		}
	}
}
