using Wellezo.Casino.Tracking;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.Audio;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.Features.DailyDrip;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Auth;
using Wellezo.Poker.UI.Popups;
using UnityEngine;
using Wellezo.Poker.Features;

namespace Wellezo.Poker.UI.Screens
{
	public class GetChipsButton : Behavior
	{
		public const string GetChipsDestination = "BuyPage";
		public const string GetChipsDestinationNoCustomizedSale = "BuyPageNoCustomizedSale";
		public const string GetChipsDestinationForJump = "JumpBuyPage";
		public const string ChipsPage = "chips";
		public const string GoldPage = "gold";
		public const string PurchaseCategoryKey = "purchaseCategory";
		public const string ShouldOverlayKey = "shouldOverlay";

		private const string BuyPagePopupName = "BuyPagePopup";
		private const string BuyPagePopupNameForJump = "JumpBuyPagePopup";

		public enum BadgeState
		{
			Free,
			New,
			Sale,
			None,
		}

		public GameObject pillFree;
		public GameObject pillNew;
		public GameObject pillSale;
		private DailyDripFeature dailyDripFeature;
		private BadgeState currentBadgeState;

		private bool isRequestingPopup;
		private BuyPagePopup buyPagePopup;
		private StatTimeTracker buyPageLoadingTimer;

		public void Start()
		{
			Service.Get<Wellezo.Poker.Navigation.INavigationController>().AddDestination(GetChipsDestination, this.ShowBuyPagePopup);
		}
        
		public void OnDestroy()
		{
			Service.Get<Wellezo.Poker.Navigation.INavigationController>().RemoveDestination(GetChipsDestination, this.ShowBuyPagePopup);
		}

		public void OnPress(bool isDown)
		{
			if (!isDown)
			{
				this.GenerateChipStorePopup();
			}
		}

		public void GenerateChipStorePopup()
		{
			Service.Get<Wellezo.Poker.Navigation.INavigationController>().NavigateTo(GetChipsDestination, null);
		}

		private void DailyDripFeatureReady(Casino.FeatureFramework.Feature feature, string name, bool successful)
		{
		}

		private void OnDailyDripUpdated(DailyDripFeature newData)
		{
		}

		private void UpdateBadgeFromDailyDripData(DailyDripFeature feature)
		{
		}

		public void ShowBuyPagePopup(string destination, object data)
		{
			if (this.isRequestingPopup)
			{
				return;
			}
			this.isRequestingPopup = true;
			bool shouldOverlay = StringUtils.GetString<bool>(data, ShouldOverlayKey);
			this.CreateBuyPopupFromPrefabName(BuyPagePopupName, shouldOverlay, this.BuyPagePopupLoaded);
		}

		private void CreateBuyPopupFromPrefabName(string prefabName, bool shouldOverlay, PopupFactory.PopupLoadedHandler popupLoadedHandler)
		{
			if (shouldOverlay)
			{
				PopupFactory.Instance.OverlayPopup(prefabName, popupLoadedHandler);
			}
			else
			{
				PopupFactory.Instance.CreatePopup(prefabName, popupLoadedHandler);
			}
		}
        
		private void CustomizedSalePopupLoaded(GameObject popup)
		{
		}

		private void BuyPagePopupLoaded(GameObject popup)
		{
			this.isRequestingPopup = false;
			this.buyPagePopup = popup.GetComponentInChildren<BuyPagePopup>();
		}
        
		private void SetPillStates(bool isFreeActive, bool isNewActive, bool isSaleActive)
		{
		}

		public void SetBadge(BadgeState state)
		{
		}

		private void OnBuyPagePopupDismissed(Popup sender, PopupDismissedEventArgs e)
		{
		}
	}
}
