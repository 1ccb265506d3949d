///----------------------------------------------------
/// File:     BuyInPopup.cs
/// Date:     August 2013
/// 
/// Popup that lets player pick a buy-in amount slider before joining a table
///----------------------------------------------------

using UnityEngine;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Lobby;
using Wellezo.Poker.UI.Messaging;

namespace Wellezo.Poker.UI.Screens
{
	public class BuyInPopup : Popup
	{
		#region Class Variables
		private const string TableSpeedThresholdKey = "feature.UnifiedClient.tableSpeedThresholdSeconds";
		
		public BuyInSlider buyInSlider;
		public UILabel buyInTitleLabel;
		public UILabel buyInAmountLabel;
		public UILabel minBuyInLabel;
		public UILabel maxBuyInLabel;
		public UILabel accountBalanceLabel;
		public UIButton buyInButton;
		public UIButton buyChipsButton;
		
		
		public long buyInAmount;				// Amount user wants to buy in for, bind to pop up list
		public int seatNumber;

		#region Popup Info
		private long userBalance;				// Amount of chips user currently has in account IN POCKET
		private float valueDelta = 0.0f;
		private float defaultValueDelta = -10.0f;
		private bool isDismissedByBuyIn = false;
		#endregion Popup Info

		#region Table Full
		public bool showTableFull = false;
		public GameObject tableFullTitleLabel;
		public UILabel tableFullSubTitleLabel;
		public GameObject newTableButton;
		public GameObject buttonLeftAnchor;
		public GameObject buttonCenterAnchor;
		public GameObject buttonRightAnchor;
		#endregion Table Full

		#endregion Class Variables

		#region Lifecycle Management
		public void Awake()
		{
		}
		public override void Start()
		{
		}

		/// <summary>
		/// Set info on a standard buy in popup that we got here from a table invite
		/// </summary>
		private void ConfigBuyInNormal()
		{
		}

		/// <summary>
		/// Set up a buy in popup info to inform user about why we are taking seat in a new room and giving them a chance to upsell in the new lobby
		/// </summary>
		private void ConfigBuyInTableFull()
		{
		}

		/// <summary>
		/// Unregister callbacks
		/// </summary>
		public override void OnDestroy()
		{
		}
		#endregion Lifecycle Management

		/// <summary>
		/// Set up the Buy Button correctly based on buy in limits for this sit and balance - 
		/// 0 = can't buy in but have chips in bank, 
		/// 1 = can, 
		/// -1 = can't buy and have too few chips to reach minimum
		/// </summary>
		private void SetBuyButtonState()
		{
		}

		/// <summary>
		/// Toggle the visibility of the buy in or buy chips buttons depending on if the user can sit or not 
		/// based on their value in relation to the buy in limits
		/// </summary>
		/// <param name="buyIn">If set to <c>true</c> buy in.</param>
		private void ToggleBuyButtons(bool buyIn)
		{
		}

		/// <summary>
		/// Set up the bankroll label correctly for this user's balance and refresh button highlight state
		/// </summary>
		private void SetBankRollText(long bankrollAmt)
		{
		}

		/// <summary>
		/// New buy in value from slider
		/// </summary>
		/// <param name="newBuyIn">New buy in.</param>
		private void OnNewBuyInAmount(long newBuyIn)
		{
		}

		private void Update()
		{
		}

		/// <summary>
		/// Called when the popup is dismissed, internal implementation
		/// </summary>
		public void OnClose()
		{
		}

		/// <summary>
		/// Called when the buy in is chosen, invoke the seat at table method
		/// </summary>
		public void OnBuyInClick()
		{
		}

		/// <summary>
		/// Called when the user needs real money to buy in to the table
		/// </summary>
		public void OnBuyChipsClick()
		{
		}
		
		/// <summary>
		/// Called when the user wants to jump back to the lobby to find a new table
		/// </summary>
		public void OnNewTableClick()
		{
		}

		/// <summary>
		/// Track that the player took an action from buy_in popup.
		/// PC - slg.poker.buy_in.chips.chip_button.(open/cancel)
		/// </summary>
		private void TrackAction(string genus)
		{
		}
	}
}
