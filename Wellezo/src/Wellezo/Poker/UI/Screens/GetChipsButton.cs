/*
 * Drives the lobby's get-chips button, which shows a Free pill while the daily drip can be claimed
 * and opens the chip store through the navigation controller. Start registers one handler under
 * two destinations and requests the daily drip feature; that feature's update event keeps the
 * badge current until OnDestroy detaches it. A press navigates to the default destination. That
 * destination requests the customized sale feature and opens the sale popup if the request
 * succeeds, otherwise the buy page; the no-customized-sale destination opens the buy page
 * directly. The isRequestingPopup flag ignores repeat requests until a popup's loaded callback
 * clears it.
 */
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
using Wellezo.Poker.Unity.CustomizedSale;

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
		/// <summary>
		/// Key read from the navigation data by ShowBuyPagePopup; when it is true, the popup goes
		/// through OverlayPopup instead of CreatePopup.
		/// </summary>
		public const string ShouldOverlayKey = "shouldOverlay";

		private const string BuyPagePopupName = "BuyPagePopup";
		private const string BuyPagePopupNameForJump = "JumpBuyPagePopup";

		/// <summary>
		/// Within this class only Free or None is set; SetBadge maps Free, New and Sale to one pill
		/// each, and None hides all three.
		/// </summary>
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

		/// <summary>
		/// Cleared only in the two loaded callbacks, so every request passed to PopupFactory must
		/// end in one of them.
		/// </summary>
		private bool isRequestingPopup;
		private BuyPagePopup buyPagePopup;
		private StatTimeTracker buyPageLoadingTimer;

		public void Start()
		{
			Service.Get<Wellezo.Poker.Navigation.INavigationController>().AddDestination(GetChipsDestination, this.ShowBuyPagePopup);
			Service.Get<Wellezo.Poker.Navigation.INavigationController>().AddDestination(GetChipsDestinationNoCustomizedSale, this.ShowBuyPagePopup);
			Wellezo.Casino.CasinoApp.Instance.features.Request(DailyDripFeature.Name, this.DailyDripFeatureReady);
		}
        
		public void OnDestroy()
		{
			Service.Get<Wellezo.Poker.Navigation.INavigationController>().RemoveDestination(GetChipsDestination, this.ShowBuyPagePopup);
			Service.Get<Wellezo.Poker.Navigation.INavigationController>().RemoveDestination(GetChipsDestinationNoCustomizedSale, this.ShowBuyPagePopup);
			if (this.dailyDripFeature != null)
			{
				this.dailyDripFeature.DailyDripUpdated -= this.OnDailyDripUpdated;
			}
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
			// A failed request leaves dailyDripFeature null, so the pills are not touched and
			// OnDestroy has nothing to detach.
			if (!successful)
			{
				return;
			}
			this.dailyDripFeature = (DailyDripFeature)feature;
			this.dailyDripFeature.DailyDripUpdated += this.OnDailyDripUpdated;
			this.UpdateBadgeFromDailyDripData(this.dailyDripFeature);
		}

		private void OnDailyDripUpdated(DailyDripFeature newData)
		{
			this.UpdateBadgeFromDailyDripData(newData);
		}

		/// <summary>
		/// The day's drip waiting to be claimed shows the Free pill; else no pill shows.
		/// </summary>
		private void UpdateBadgeFromDailyDripData(DailyDripFeature feature)
		{
			// Example: Available true but eligible false gives None, which hides every pill.
			this.SetBadge(feature.Available && feature.eligible ? BadgeState.Free : BadgeState.None);
		}

		public void ShowBuyPagePopup(string destination, object data)
		{
			if (this.isRequestingPopup)
			{
				return;
			}
			this.isRequestingPopup = true;
			bool shouldOverlay = StringUtils.GetString<bool>(data, ShouldOverlayKey);
			if (destination == GetChipsDestinationNoCustomizedSale)
			{
				// The sale popup's standard buy page option navigates to this destination, so the
				// buy page can follow a sale without the sale being offered again.
				this.CreateBuyPopupFromPrefabName(BuyPagePopupName, shouldOverlay, this.BuyPagePopupLoaded);
				return;
			}
			// A customized sale on offer shows first; without one the buy page shows.
			Wellezo.Casino.CasinoApp.Instance.features.Request(CustomizedSaleFeature.Name, delegate(Casino.FeatureFramework.Feature feature, string name, bool successful)
			{
				// One success flag picks both the prefab and the handler, so the sale popup is
				// always paired with CustomizedSalePopupLoaded. The cast gives the conditional
				// operator a common delegate type for its two method groups.
				this.CreateBuyPopupFromPrefabName(successful ? CustomizedSaleFeature.PopupName : BuyPagePopupName, shouldOverlay,
					successful ? (PopupFactory.PopupLoadedHandler)this.CustomizedSalePopupLoaded : this.BuyPagePopupLoaded);
			});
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
        
		/// <summary>
		/// The sale's cancel closes it; its other offers close it and show the buy page.
		/// </summary>
		private void CustomizedSalePopupLoaded(GameObject popup)
		{
			// Cleared before the handlers are attached, so the standard buy page option's
			// navigation is not ignored by the repeat guard.
			this.isRequestingPopup = false;
			CustomizedSalePopup salePopup = popup.GetComponentInChildren<CustomizedSalePopup>();
			salePopup.cancelClicked += sender => sender.Dismiss();
			salePopup.standardBuyPageClicked += delegate(Popup sender)
			{
				sender.Dismiss();
				Service.Get<Wellezo.Poker.Navigation.INavigationController>().NavigateTo(GetChipsDestinationNoCustomizedSale, null);
			};
		}

		private void BuyPagePopupLoaded(GameObject popup)
		{
			this.isRequestingPopup = false;
			this.buyPagePopup = popup.GetComponentInChildren<BuyPagePopup>();
		}
        
		private void SetPillStates(bool isFreeActive, bool isNewActive, bool isSaleActive)
		{
			this.pillFree.SetActive(isFreeActive);
			this.pillNew.SetActive(isNewActive);
			this.pillSale.SetActive(isSaleActive);
		}

		public void SetBadge(BadgeState state)
		{
			this.currentBadgeState = state;
			// Example: Sale turns Free and New off and Sale on; None turns all three off.
			this.SetPillStates(state == BadgeState.Free, state == BadgeState.New, state == BadgeState.Sale);
		}

		private void OnBuyPagePopupDismissed(Popup sender, PopupDismissedEventArgs e)
		{
		}
	}
}
