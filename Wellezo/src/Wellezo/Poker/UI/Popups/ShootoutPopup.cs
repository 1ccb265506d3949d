using UnityEngine;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.UI;
using Wellezo.Casino.Unity.Localization;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.Features.Shootout;
using Wellezo.Poker.Navigation;
using Behaviour = Wellezo.Casino.Unity.Behavior;

namespace Wellezo.Poker.UI.Popups
{
	public class ShootoutPopup : global::Wellezo.Casino.Unity.UI.Popups.Popup
	{
		public GameObject button;
		public GameObject shootoutInfoPanel;
		public ButtonFSMDriver infoButtonDriver;
		private const string TargetScreen = "ShootoutScreen";
		/// <summary>
		/// Popup data buttons - is returned with the popup.dismiss event.
		/// </summary>
		public const int SingleButtonClicked = 0;

		private ShootoutFeature feature;
		private int buttonPressed;

		private void FeatureLoaded(Feature feature, string name, bool successful)
		{
		}
		
		/// <summary>
		/// Intercepts the back button on Android
		/// </summary>
		public override void BackButtonPressed()
		{

		}

		/// <summary>
		/// Closes popup and returns single button clicked as parameter for the popup.dismiss event.
		/// </summary>
		public void OnButtonClick()
		{
		}

		public void OnCancelClick()
		{
			this.Dismiss();
		}

		/// <summary>
		/// Plays the shootout: its table is found (the round the player is in) and the popup closes.
		/// </summary>
		public void OnPlayNow()
		{
			Service.Get<INavigationController>().NavigateTo("FindTable", new NavigationDestinationData());
			this.Dismiss();
		}
		
		public void OnBuyChips()
		{
		}

		public override void OnDestroy()
		{
		}
	}
}
