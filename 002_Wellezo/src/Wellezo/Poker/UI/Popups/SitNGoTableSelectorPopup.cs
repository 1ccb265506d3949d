using System.Collections.Generic;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Auth;
using Wellezo.Poker.Features.SitNGo;
using Wellezo.Poker.Unity;

namespace Wellezo.Poker.UI.Popups
{
	public class SitNGoTableSelectorPopup : Casino.Unity.UI.Popups.Popup
	{
		public const string StakesFormat = "{0} + {1}";

		public const string ChipCountLocKey = "tableSelect.chipbalance";
		public const int ExpectedPrizeDistributionValues = 3;

		private const string BuyInAndFeeLocalizationKey = "tourSelect.buyInlabel";
		private const string BuyInLocalizationKey = "tourSelect.buyInlabel2";
		private const string BuyInAndFeeAmountLocalizationKey = "tablestakes.sitngobuyin";

		public UILabel chipCountLabel;
		public UnityEngine.GameObject closeWindowButton;
		public GameSpeedSelector gameSpeedSelector;
		public TableStakeSlider tableStakeSlider;
		public UILabel stakesLabel;

		public UILabel firstPlaceLabel;
		public UILabel secondPlaceLabel;
		public UILabel thirdPlaceLabel;

		public UILabel stakesHeader;
		public UILabel firstPlaceHeader;
		public UILabel secondPlaceHeader;
		public UILabel thirdPlaceHeader;

		public UIButton playNowButton;
		public UIButton buyChipsButton;
		public float disabledTextAlpha;

		public UISliderMasterAudio speedSliderAudio;

		private PokerUserData userData;
		private List<float> prizeDistribution;
		private SitNGoFeature feature;
		private bool featureLoaded = false;
		private bool stakeSliderLoaded = false;

		private void Awake()
		{
		}

		public override void OnDestroy()
		{
		}

		private void SliderLoaded()
		{
		}

		private void FeatureInitialized(Feature feature, string name, bool successful)
		{
		}

		private void FinishInitialization()
		{
		}

		/// <summary>
		/// Load the preferences from the player preferences.
		/// </summary>
		private void LoadPreferences()
		{
		}

		/// <summary>
		/// Prepare the user interface with the default values.
		/// </summary>
		private void LoadDefaultPreferences()
		{
		}

		/// <summary>
		/// Save the state of the interface as player preferences.
		/// </summary>
		private void SavePreferences()
		{
		}

		private void StakesSliderChanged(TableStakesSliderValue newValue)
		{
		}

		private void UpdatePrizeLabels(long totalTournamentBuyIn)
		{
		}

		private void PlayButtonClicked()
		{

		}

		private void BuyButtonClicked()
		{

		}

		private void DeterminePlayButtonState(TableStakesSliderValue sliderValue)
		{
		}

		private void DismissOnNextFrame()
		{
		}

		private void OnCloseButtonClicked(UnityEngine.GameObject go)
		{
		}

		private void OnPlayNowButtonClicked()
		{
		}

		private void OnBuyChipsButtonClicked()
		{
		}

		private void OnSpeedChanged()
		{
		}
	}
}
