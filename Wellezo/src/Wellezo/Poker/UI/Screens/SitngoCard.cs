/*
 * A smart lobby card that requests its feature on Start. Once the feature loads, the card fills
 * the buy-in-and-fee label with the tournament fee and the first-place label with the first-place
 * prize, both as localized money. Play navigates to the find destination, edit navigates to the
 * selector destination, and closing the edit popup refreshes the labels.
 */
using Wellezo.Casino.SmartLobby.UI;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.Audio;
using Wellezo.Poker.Features.SitNGo;
using UnityEngine;

namespace Wellezo.Poker.UI.Screens
{
	public class SitngoCard : SmartLobbyCard
	{
		[Tooltip ("Label that has the text for Buy in and fee. Will be dynamically updated")]
		public UILabel buyInAndFeeLabel;
		[Tooltip ("Label that has the text for the reward for 1st place. Will be dynamically updated")]
		public UILabel firstPlaceRewardLabel;

		private SitNGoFeature sitNGoFeature;

		private void Start ()
		{
			Wellezo.Casino.CasinoApp.Instance.features.Request<SitNGoFeature>(SitNGoFeature.Name, this.OnSitNGoFeatureInitialized);
		}

		protected override void OnDestroy()
		{
		}

		public void OnSitNGoFeatureInitialized(Casino.FeatureFramework.Feature feature, string name, bool successful)
		{
			// On failure the feature stays null and every later UpdateUI returns early, so the
			// labels keep their prefab text.
			if (successful)
			{
				this.sitNGoFeature = (SitNGoFeature)feature;
				this.UpdateUI();
			}
		}

		/// <summary>
		/// Ignores the request result and refreshes from the feature already held.
		/// </summary>
		private void SetTableStakes(Casino.FeatureFramework.Feature feature, string name, bool successful)
		{
			this.UpdateUI();
		}

		protected override void ExecutePlayAction()
		{
			Service.Get<Wellezo.Poker.Navigation.INavigationController>().NavigateTo(SitNGoFeature.FindSitNGoDestinationName, null);
		}

		protected override void HandleEditPopupClosed()
		{
			this.UpdateUI();
		}
        
		protected override void HandleEditPressed()
		{
			Service.Get<Wellezo.Poker.Navigation.INavigationController>().NavigateTo(SitNGoFeature.SelectorDestinationName, null);
		}

		private void UpdateUI()
		{
			if (this.sitNGoFeature == null)
			{
				return;
			}
			// Each label is checked separately, so one unassigned label does not stop the other
			// from updating.
			if (this.buyInAndFeeLabel != null)
			{
				this.buyInAndFeeLabel.text = Wellezo.Casino.Localization.LocalizationService.MakeLocalizedMoneyString(this.sitNGoFeature.tournamentFee, true);
			}
			if (this.firstPlaceRewardLabel != null)
			{
				this.firstPlaceRewardLabel.text = Wellezo.Casino.Localization.LocalizationService.MakeLocalizedMoneyString(this.sitNGoFeature.firstPlacePrize, true);
			}
		}

	}
}
