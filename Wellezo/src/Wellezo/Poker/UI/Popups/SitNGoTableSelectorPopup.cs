using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Auth;
using Wellezo.Poker.Features.SitNGo;
using Wellezo.Poker.Lobby;
using Wellezo.Poker.Navigation;
using Wellezo.Poker.Slots.Common.Auth;
using Wellezo.Poker.UI.Screens;
using Wellezo.Poker.Unity;

namespace Wellezo.Poker.UI.Popups
{
	/// <summary>
	/// The Sit-n-Go table selector (the lobby card's edit popup): its stakes slider steps through the table list's
	/// Sit-n-Go stakes of the feature's player count; each shows its buy-in and fee and the first, second and third
	/// prizes of the feature's prize distribution. Play Now finds a Sit-n-Go at the stakes shown while the player's chips
	/// pay their fee; else Buy Chips shows, which opens the buy page.
	/// </summary>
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
			this.tableStakeSlider.StakesChanged += this.StakesSliderChanged;
			this.tableStakeSlider.OnLoad += this.SliderLoaded;
			if (this.closeWindowButton != null)
			{
				UIEventListener.Get(this.closeWindowButton).onClick += this.OnCloseButtonClicked;
			}
			if (this.playNowButton != null)
			{
				UIEventListener.Get(this.playNowButton.gameObject).onClick += go => this.OnPlayNowButtonClicked();
			}
			if (this.buyChipsButton != null)
			{
				UIEventListener.Get(this.buyChipsButton.gameObject).onClick += go => this.OnBuyChipsButtonClicked();
			}
			CasinoApp.Instance.features.Request<SitNGoFeature>(SitNGoFeature.Name, this.FeatureInitialized);
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
			this.tableStakeSlider.StakesChanged -= this.StakesSliderChanged;
			this.tableStakeSlider.OnLoad -= this.SliderLoaded;
		}

		private void SliderLoaded()
		{
			this.stakeSliderLoaded = true;
			this.FinishInitialization();
		}

		private void FeatureInitialized(Feature feature, string name, bool successful)
		{
			this.feature = feature as SitNGoFeature;
			this.featureLoaded = this.feature != null;
			this.FinishInitialization();
		}

		/// <summary>
		/// Once the slider and the feature have come: the prize distribution, then the player's stakes (or the lobby's).
		/// </summary>
		private void FinishInitialization()
		{
			if (!this.featureLoaded || !this.stakeSliderLoaded)
			{
				return;
			}
			this.prizeDistribution = this.feature.prizeDistribution;
			this.tableStakeSlider.UpdatePlayerCount(this.feature.playerCount);
			if (this.feature.UsePrivateConfig)
			{
				this.LoadPreferences();
			}
			else
			{
				this.LoadDefaultPreferences();
			}
		}

		/// <summary>
		/// Load the preferences from the player preferences.
		/// </summary>
		private void LoadPreferences()
		{
			this.tableStakeSlider.value = PlayerPrefs.GetFloat(TableSelectorConfig.SitNGoSliderValueKey, 0f);
		}

		/// <summary>
		/// Prepare the user interface with the default values.
		/// </summary>
		private void LoadDefaultPreferences()
		{
			this.tableStakeSlider.value = 0f;
		}

		/// <summary>
		/// Save the state of the interface as player preferences.
		/// </summary>
		private void SavePreferences()
		{
			TableStakesSliderValue stakes = this.tableStakeSlider.currentStakeInfo;
			PlayerPrefs.SetFloat(TableSelectorConfig.SitNGoSliderValueKey, this.tableStakeSlider.slider.value);
			PlayerPrefs.SetInt(TableSelectorConfig.SitNGoFeeKey, (int)stakes.fee.GetValueOrDefault());
			PlayerPrefs.SetInt(TableSelectorConfig.SitNGoFirstPlaceKey, (int)this.feature.firstPlacePrize);
			PlayerPrefs.SetInt(TableSelectorConfig.SitNGoSmallBlindKey, (int)stakes.smallBlind);
			PlayerPrefs.SetInt(TableSelectorConfig.SitNGoBigBlindKey, (int)stakes.bigBlind);
			PlayerPrefs.SetInt(TableSelectorConfig.SitNGoPlayerCountKey, this.tableStakeSlider.currentPlayerCount);
		}

		/// <summary>
		/// The stakes shown become the feature's: their buy-in and fee, and the prizes of all the seats' fees.
		/// </summary>
		private void StakesSliderChanged(TableStakesSliderValue newValue)
		{
			this.feature.tournamentFee = newValue.fee.GetValueOrDefault();
			this.feature.smallBlind = newValue.smallBlind;
			this.feature.bigBlind = newValue.bigBlind;
			this.feature.playerCount = this.tableStakeSlider.currentPlayerCount;
			this.feature.firstPlacePrize = this.feature.PrizeOfPlace(1);
			if (this.stakesLabel != null)
			{
				this.stakesLabel.text = string.Format(StakesFormat, Casino.Localization.LocalizationService.MakeLocalizedMoneyString(newValue.minimumBuyIn, true),
					Casino.Localization.LocalizationService.MakeLocalizedMoneyString(this.feature.tournamentFee, true));
			}
			this.UpdatePrizeLabels(this.feature.tournamentFee * this.feature.playerCount);
			this.DeterminePlayButtonState(newValue);
		}

		private void UpdatePrizeLabels(long totalTournamentBuyIn)
		{
			UILabel[] labels = { this.firstPlaceLabel, this.secondPlaceLabel, this.thirdPlaceLabel };
			for (int place = 0; place < ExpectedPrizeDistributionValues; place++)
			{
				if (labels[place] != null)
				{
					long prize = place < this.prizeDistribution.Count ? (long)(totalTournamentBuyIn * this.prizeDistribution[place] / 100f) : 0;
					labels[place].text = Casino.Localization.LocalizationService.MakeLocalizedMoneyString(prize, true);
				}
			}
		}

		/// <summary>
		/// Keeps the stakes and finds a Sit-n-Go at them.
		/// </summary>
		private void PlayButtonClicked()
		{
			this.SavePreferences();
			Service.Get<INavigationController>().NavigateTo(SitNGoFeature.FindSitNGoDestinationName, null);
			this.DismissOnNextFrame();
		}

		/// <summary>
		/// Keeps the stakes and opens the buy page (the Get Chips button's destination).
		/// </summary>
		private void BuyButtonClicked()
		{
			this.SavePreferences();
			Service.Get<INavigationController>().NavigateTo(GetChipsButton.GetChipsDestination, null);
			this.DismissOnNextFrame();
		}

		/// <summary>
		/// The play button plays while the player's chips pay the stakes' fee; else it is disabled and Buy Chips shows.
		/// </summary>
		private void DeterminePlayButtonState(TableStakesSliderValue sliderValue)
		{
			bool canPlay = SlotsUserData.Instance.chips >= sliderValue.fee.GetValueOrDefault();
			if (this.playNowButton != null)
			{
				this.playNowButton.isEnabled = canPlay;
			}
			if (this.buyChipsButton != null)
			{
				this.buyChipsButton.gameObject.SetActive(!canPlay);
			}
		}

		/// <summary>
		/// Closes the popup after this frame's taps, and tells the lobby's Sit-n-Go card (its edit popup closed).
		/// </summary>
		private void DismissOnNextFrame()
		{
			this.StartCoroutine(delegate
			{
				this.Dismiss();
				SitngoCard card = FindObjectOfType<SitngoCard>();
				if (card != null)
				{
					card.OnEditPopupClosed();
				}
			}, 0f);
		}

		private void OnCloseButtonClicked(UnityEngine.GameObject go)
		{
			this.SavePreferences();
			this.DismissOnNextFrame();
		}

		private void OnPlayNowButtonClicked()
		{
			this.PlayButtonClicked();
		}

		private void OnBuyChipsButtonClicked()
		{
			this.BuyButtonClicked();
		}

		private void OnSpeedChanged()
		{
		}
	}
}
