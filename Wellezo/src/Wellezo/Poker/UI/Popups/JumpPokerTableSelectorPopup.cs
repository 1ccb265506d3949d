using UnityEngine;
using Wellezo.Poker.UI.Popups;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.Lobby;
using Wellezo.Poker.Auth;
using Wellezo.Poker.Unity.JumpPoker;
using Wellezo.Casino.FeatureFramework;


namespace Wellezo.Poker.UI.Popups
{
	/// <summary>
	/// Jump poker table selector popup.
	/// </summary>
	public class JumpPokerTableSelectorPopup : Popup
	{
		private const string StakesSeparator = "/";
		private const string ChipCountLocKey = "tableSelect.chipbalance";
		private const string RakeLabelLocKey = "jump.tableupsell.rake";

		public enum Source
		{
			User,
			Purchase,
			BuyPageClosed
		}

		public Source source;

		public GameObject closeWindowButton;

		public TableStakeSlider tableStakesSlider;
		public UIButton playButton;
		public UIButton buyButton;
		public UILabel stakesValue;
		public UILabel buyInValue;
		public UILabel stakesLabel;
		public UILabel buyInLabel;
		public float disabledAlpha;
		public UILabel chipCountLabel;
		public UILabel rakeLabel;

		private bool cancelled = false;
		private PokerUserData userData;
		private JumpPokerFeature feature;
		private bool isFeatureLoaded;
		private bool isStakeSliderLoaded;

		private void Awake()
		{
		}

		public override void Start()
		{
		}

		public override void OnDestroy()
		{
		}

		/// <summary>
		/// Loads the preferences from storage.
		/// </summary>
		private void LoadPreferences()
		{
		}

		/// <summary>
		/// Loads the default preferences.
		/// </summary>
		private void LoadDefaultPreferences()
		{
		}

		/// <summary>
		/// Stores values to static memory so subsequent popup launches can be pre populated with recent data from user and default otherwise
		/// </summary>
		private void SavePreferences()
		{
		}

		/// <summary>
		/// Invoked when the stake slider is loaded.
		/// </summary>
		private void SliderLoaded()
		{
		}

		/// <summary>
		/// Initializes the feature.
		/// </summary>
		/// <param name="feature">Feature.</param>
		/// <param name="name">Name.</param>
		/// <param name="successful">If set to <c>true</c> successful.</param>
		private void FeatureInitialized(Feature feature, string name, bool successful)
		{
		}

		/// <summary>
		/// Finishes the initialization.
		/// </summary>
		private void FinishInitialization()
		{
		}

		#region Tracking

		/// <summary>
		/// Track that the player took an action from featured poker table.
		/// PC - slg.jump.popup_dialog.poker_table.(open,play_button,buy_in/cancel)
		/// </summary>
		private void TrackDisplayed()
		{
		}

		/// <summary>
		/// Track that the player took an action and busted out from featured poker table.
		/// PC - slg.jump.popup_dialog.poker_table.(out_of_chips_play_button/out_of_chips_buy_in)
		/// </summary>
		private void TrackDisplayedOnBustOut()
		{
		}

		#endregion

		#region UI

		/// <summary>
		/// Tables the slider changed.
		/// </summary>
		/// <param name="stakesInformation">Stakes information.</param>
		private void TableSliderChanged(TableStakesSliderValue stakesInformation)
		{
		}

		/// <summary>
		/// Sets the stakes label.
		/// </summary>
		/// <param name="smallBlind">Small blind.</param>
		/// <param name="bigBlind">Big blind.</param>
		private void SetStakesLabel(long smallBlind, long bigBlind)
		{
		}

		/// <summary>
		/// Sets the buy in label.
		/// </summary>
		/// <param name="minBuyIn">Minimum buy in.</param>
		private void SetBuyInLabel(long minBuyIn)
		{
		}

		/// <summary>
		/// Determines the state of the play button.
		/// </summary>
		/// <param name="stakeInfo">Stake information.</param>
		private void DeterminePlayButtonState(TableStakesSliderValue stakeInfo)
		{
		}

		/// <summary>
		/// Plays the button clicked.
		/// </summary>
		private void PlayButtonClicked()
		{
		}

		/// <summary>
		/// Buys the button clicked.
		/// </summary>
		private void BuyButtonClicked()
		{
		}

		/// <summary>
		/// Finds the room.
		/// </summary>
		private void FindRoom()
		{
		}

		/// <summary>
		/// Finishes the find room.
		/// </summary>
		/// <param name="feature">Feature.</param>
		/// <param name="name">Name.</param>
		/// <param name="success">If set to <c>true</c> successful.</param>
		private void FinishFindRoom(Feature feature, string name, bool success)
		{
		}

		#endregion
	}
}
