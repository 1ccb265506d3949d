/*
 * Shows purchasable products in two categories, chips and gold, and reports how well the page
 * could be filled. Start subscribes to completed purchases and requests the sale items feature;
 * when that feature answers, the page either records a failure or fills itself with the statically
 * chosen category, then marks itself initialized and raises onBuyPageInitialized, which the custom
 * loader waits for. Gold and chips button clicks raise their events and then switch the product
 * list. Every category switch recomputes the product count and records Complete or Fail with a
 * reason for tracking. Any completed purchase closes the page.
 */
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.Features;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Poker.UI.Payments;
using Wellezo.Casino.Payments;
using Wellezo.Poker.Features.Payments;

namespace Wellezo.Poker.UI.Popups
{
	public class BuyPagePopup : OneButtonPopup
	{
		public delegate void BuyPageInitializationHandler();

		public delegate void ChipsButtonClickedHandler();

		public delegate void GoldButtonClickedHandler();

		public enum DisplaySuccess
		{
			Complete,
			Partial,
			Fail
		}

		public enum PurchaseCategories
		{
			Chips,
			Gold
		}

		public PurchaseCategories currentPurchaseCategory = PurchaseCategories.Chips;
		/// <summary>
		/// Static, so it is shared across instances and is read once, when the sale feature
		/// finishes initializing, to choose the first category shown.
		/// </summary>
		public static PurchaseCategories desiredPurchaseCategory = PurchaseCategories.Chips;
		public const string NoCategory = "Invalid Purchase Category";
		public const string NoProducts = "No products to display";
		public const string NoPackageAmount = "Bust out flow has no package amount";
		public const string NoMessagingManager = "Messaging manager not loaded successfully";
		public const string NoSweepstakes = "Sweepstakes not loaded successfully";
		public const string BuyPageHeadlineLabelChipsKey = "buychips.titleLabel";
		public const string BuyPageHeadlineLabelChipsBustOutFlowKey = "buychips.titleLabel.bustOutFlow";
		public const string BuyPageHeadlineLabelChipsBustOutFlowNoAmountKey = "buychips.titleLabel.bustOutFlowNoAmount";
		public const string BuyPageHeadlineLabelSweepstakesOnFlowKey = "buychips.titleLabel.sweepstakesOn";
		public const string BuyPageHeadlineLabelGoldKey = "buygold.titleLabel";
		public const string Name = "BuyPagePopup";
		public const string ChipProductUnavailableMessage = "message.ChipProductUnavailable.message";
		public const string GoldProductUnavailableMessage = "message.GoldProductUnavailable.message";

		public UILabel headlineLabel;
		public UILabel noAvailablePackagesLabel;
		public GameObject getChipsButton;
		public GameObject getGoldButton;
		protected PokerSaleItemsFeature saleItemsFeature;
		public DynamicTableView buyPageTableView;
		public BuyPageTableDataSource buyPageItemsDataSource;
		public TrialPayButton trialPayButton;
		private DynamicTableDataSource productDataSource;
		private string productUnavailableMessage = null;
		private int productCount;
		public static long bustOutFlowMaxBuyIn;

		private long bustOutFlowMaxBuyInInternal;
		private bool isBuyPageInitialized;
		private bool isSweepstakesActive;

		public event GoldButtonClickedHandler GoldButtonClicked;

		public event ChipsButtonClickedHandler ChipsButtonClicked;

		public event BuyPageInitializationHandler onBuyPageInitialized;

		/// <summary>
		/// Written only through SetDisplayStatus; trackers read it together with
		/// ztrackErrorMessage.
		/// </summary>
		public DisplaySuccess displaySuccess { get; private set; }

		public string ztrackErrorMessage { get; private set; }

		public void Awake()
		{
		}

		public override void Start()
		{
			base.Start();
			// PurchaseManager is a singleton, so this subscription outlives the popup unless
			// OnDestroy removes it.
			PurchaseManager.Instance.purchaseCompleted += this.OnPurchaseCompleted;
			CasinoApp.Instance.features.Request(SaleItemsFeature.Name, this.OnSaleFeatureInitialized);
		}

		public override void OnDestroy()
		{
			PurchaseManager.Instance.purchaseCompleted -= this.OnPurchaseCompleted;
			base.OnDestroy();
		}

		private void OnBuyPageTableViewInitialized(DynamicTableView view)
		{
		}

		private void UpdateProductPage(PurchaseCategories category)
		{
			// The category is stored before the count check, so a Fail status still records which
			// category was attempted.
			this.currentPurchaseCategory = category;
			if (this.buyPageItemsDataSource != null)
			{
				// Any category other than Gold maps to the Chips product type.
				this.buyPageItemsDataSource.productType = category == PurchaseCategories.Gold ? PurchaseableItem.ProductType.Gold : PurchaseableItem.ProductType.Chips;
				this.buyPageItemsDataSource.NotifyShouldRefresh();
				// Counted after the refresh so it reflects the new product type; with no data
				// source the previous count stays, which is 0 on first use and yields Fail.
				this.productCount = this.buyPageItemsDataSource.GetCellCount();
			}
			// For example, a gold list with 0 cells gives Fail with NoProducts, while 3 cells
			// gives Complete with a null reason.
			if (this.productCount == 0)
			{
				this.SetDisplayStatus(NoProducts, DisplaySuccess.Fail);
			}
			else
			{
				this.SetDisplayStatus(null, DisplaySuccess.Complete);
			}
			this.UpdateHeadline(category);
		}

		protected virtual void UpdateHeadline(PurchaseCategories category)
		{
		}

		private void OnGoldButtonClick()
		{
			// The null check skips raising when nothing has subscribed.
			if (this.GoldButtonClicked != null)
			{
				// Raised before the page switches, so listeners still see the previous
				// currentPurchaseCategory.
				this.GoldButtonClicked();
			}
			this.UpdateProductPage(PurchaseCategories.Gold);
		}

		private void OnChipsButtonClick()
		{
			if (this.ChipsButtonClicked != null)
			{
				this.ChipsButtonClicked();
			}
			this.UpdateProductPage(PurchaseCategories.Chips);
		}

		private void OnSaleFeatureInitialized(Feature feature, string name, bool successful)
		{
			// The cast yields null when the delivered feature is not the poker variant, which is
			// treated like a failed initialization.
			this.saleItemsFeature = feature as PokerSaleItemsFeature;
			if (!successful || this.saleItemsFeature == null)
			{
				this.SetDisplayStatus(NoProducts, DisplaySuccess.Fail);
			}
			else
			{
				this.UpdateProductPage(desiredPurchaseCategory);
			}
			// Set and announced on both success and failure, so a waiting loader is released
			// either way.
			this.isBuyPageInitialized = true;
			if (this.onBuyPageInitialized != null)
			{
				this.onBuyPageInitialized();
			}
		}

		private void OnMessagingManagerInitialized(Feature feature, string name, bool successful)
		{
		}

		private void SweepstakesLoaded(Feature feature, string name, bool successful)
		{
		}

		private void OnPurchaseCompleted(long amount, long quantity, PurchaseableItem.ProductType productType, string purchasedItemId, PurchaseableItem item)
		{
			// Dismisses on every completed purchase, whatever the product type or amount.
			this.AutoDismiss();
		}

		public void AutoDismiss()
		{
			this.Dismiss();
		}

		public void SetDisplayStatus(string reason, DisplaySuccess status)
		{
			this.displaySuccess = status;
			this.ztrackErrorMessage = reason;
		}
	}
}
