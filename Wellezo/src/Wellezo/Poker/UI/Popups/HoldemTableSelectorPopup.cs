using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.Lobby;
using Wellezo.Poker.Auth;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Poker.UI.Screens;


namespace Wellezo.Poker.UI.Popups
{
    public class HoldemTableSelectorPopup : Popup
    {
		#region Class Variables
		public const string FastGameLabel = "tableSelect.fastLabel";
		public const string NormalGameLabel = "tableSelect.normalLabel";
		private const string StakesSeperator = "/";
		private const float SliderHalfwayValue = 0.5f;

		public UILabel chipCountLabel;
		public GameObject closeWindowButton;

		// table selection sliders
		public PlayerCountSelector playerCountSelector;
		public GameSpeedSelector gameSpeedSelector;
		public TableStakeSlider tableStakesSlider;

		// table selection window self-derived label and chip count labels
		public UILabel stakesHeader;
		public UILabel stakesLabel;
		public UILabel buyInHeader;
		public UILabel buyInLabel;

		// looking for a room?
		public UIToggle buyInForMaxCheckbox;
		ButtonClicker buyInForMaxCheckboxAudio;

		// running game
		public UIButton playButton;
		public UIButton buyButton;
		public float disabledTextAlpha;

		// Audio support
		public UISliderMasterAudio speedSliderAudio;
		public UISliderMasterAudio playerCountSliderAudio;
		
		// self-driven label data - won't need localization to change, but are referenced by both sliders / units
		private long? displaySmallBlind;
		private long? displayBigBlind;
		private long? displayMinimumBuyIn;
		private long? displayMaximumBuyIn;

		private bool useDefaultValues;	// Record if we should be loading lastValues, not well-defined defaults as happy path
		private int currentTableStakesIndex;	// Used to track when we need to pull a new set of stakes for a popup that is already showing

		private PokerUserData userData;			// Pull in current user's balance of chips
		
		private bool cancelled;					// Did we go somewhere?

		private bool isFindingRoom;
		#endregion Class Variables

		#region Lifecycle Management
		/// <summary>
		/// Initialize audio for sliders
		/// </summary>
		private void Awake()
		{
		}

		/// <summary>
		/// Initialize label data, stored selections based on statics and register handlers
		/// </summary>
		public override void Start()
		{
		}

		/// <summary>
		/// Wire up slider events
		/// </summary>
		private void InitSlider()
		{
		}
		
		/// <summary>
		/// Load preferences for player count, speed and stakes from static storage (remembered user preferences - defaults)
		/// </summary>
		public void LoadPreferencesFromStorage()
		{
		}
		
		/// <summary>
		/// Load defaults from server or hardcoded fall-back
		/// </summary>
		private void LoadDefaultValues()
		{
		}

		#region Table Stakes Slider Support
		/// <summary>
		/// Set up the table stakes slider with relevant information about which stakes to let the user select (dependent on number of players selected)
		/// </summary>
		/// <param name="maxBuyin">Maximum buyin.</param>
		/// <param name="playerCount">Player count OR number of stakes steps available.</param>
		private void Initialize(long maxBuyin, int playerCount)
		{
		}
		
		/// <summary>
		/// Save preferences for player count, speed and stakes to server for future sessions (stakes script will just switch units, as will player number script)
		/// </summary>
		public void SavePreferences()
		{
		}
		
		/// <summary>
		/// Load in sets of stakes for the provided number of players (functional for 2 - 10, based on 2 point for 2 players)
		/// </summary>
		private void OnTableListLoadSuccess()
		{
		}
		
		/// <summary>
		/// Central callback from all input controls who might affect the stakes labels - update stakes and buy in labels correctly
		/// </summary>
		/// <param name="newPlayerCount">New player count.</param>
		private void ChangeTableStakesStepCount(int newPlayerCount)
		{
		}
		
		/// <summary>
		/// Delegate method to hook the table stakes slider listener and push pull new values for stakes and buyin labels
		/// </summary>
		/// <param name="stakesInformation">Stakes information.</param>
		private void TableSliderChanged(TableStakesSliderValue stakesInformation)
		{
		}
		#endregion Table Stakes Slider Support

		/// <summary>
		/// Disable popup if we launched to an active table
		/// </summary>
		private void BuyInCheckboxChanged()
		{
		}
		#endregion Lifecycle Management
		
		#region UI Implementation
		/// <summary>
		/// Toggle any logic that must happen before playing
		/// </summary>
		private void PlayButtonClicked()
		{
		}
		
		/// <summary>
		/// Toggle any logic that must happen before buying
		/// </summary>
		private void BuyButtonClicked()
		{
		}
		
		/// <summary>
		/// Go find a room with the user's props
		/// </summary>
		private void FindRoom()
		{
		}
		
		/// <summary>
		/// Update the labels data and UI
		/// </summary>
		private void SetStakesLabel(long smallBlind, long bigBlind)
		{
		}
		
		/// <summary>
		/// Update the labels data and UI
		/// </summary>
		/// <param name="minimumBuyIn">Minimum buy in.</param>
		/// <param name="maximumBuyIn">Maximum buy in.</param>
		private void SetBuyInLabel(long minimumBuyIn, long maximumBuyIn)
		{
		}
        #endregion UI Implementation

        #region Button State
        /// <summary>
        /// Sets the state of the play button based onthe buy in amount
        /// </summary>
        private void DeterminePlayButtonState()
        {
        }

        /// <summary>
        /// Sets the state of the play button based onthe buy in amount (overload)
        /// </summary>
        private void DeterminePlayButtonState(TableStakesSliderValue sliderValue)
        {
        }

        /// <summary>
        /// Sets up all the buttons based on state
        /// </summary>
        private void SetAllButtonStates(GameObject go)
        {
        }
        #endregion Button State
    }
}
