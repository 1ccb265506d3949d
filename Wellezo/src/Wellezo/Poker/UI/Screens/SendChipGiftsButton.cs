/*
 * Opens the send chip gifts popup through the navigation controller. Start registers the handler
 * under the destination name set on the component, OnDestroy removes it, and a release navigates
 * to it, so other code can open the same popup by navigating to that name.
 */
using Wellezo.Casino.Platform;
using Wellezo.Poker.Auth;
using Wellezo.Casino.Tracking;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.Audio;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.Features.DailyDrip;
using Wellezo.Casino.Utility;
using Wellezo.Poker.UI.Popups;
using UnityEngine;
using Wellezo.Poker.Features.ChipGift;
using Wellezo.Poker.Unity.ChipGifts;
using Wellezo.Poker.Features;

namespace Wellezo.Poker.UI.Screens
{
	public class SendChipGiftsButton : Behavior
	{
		private const string sendChipGiftsPopupName = "SendChipGiftsPopup";

		/// <summary>
		/// Registration, navigation and removal all read this field, so changing it after Start
		/// leaves the old name registered.
		/// </summary>
		public string sendChipGiftsDestination;

		public void Start()
		{
			Service.Get<Wellezo.Poker.Navigation.INavigationController>().AddDestination(sendChipGiftsDestination, this.ShowBuyPagePopup);
		}
        
		public void OnDestroy()
		{
			Service.Get<Wellezo.Poker.Navigation.INavigationController>().RemoveDestination(sendChipGiftsDestination, this.ShowBuyPagePopup);
		}

		public void OnPress(bool isDown)
		{
			if (!isDown)
			{
				Service.Get<Wellezo.Poker.Navigation.INavigationController>().NavigateTo(sendChipGiftsDestination, null);
			}
		}

		/// <summary>
		/// The destination's handler: opens the send chip gifts popup.
		/// </summary>
		public void ShowBuyPagePopup(string destination, object data)
		{
			// The loaded callback does nothing, so no reference to the popup is kept.
			PopupFactory.Instance.CreatePopup(sendChipGiftsPopupName, delegate(GameObject popup) { });
		}
	}
}
