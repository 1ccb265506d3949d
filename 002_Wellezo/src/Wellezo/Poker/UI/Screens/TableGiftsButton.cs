using Wellezo.Casino.Platform;
using Wellezo.Poker.Auth;
using Wellezo.Casino.Tracking.ZTrack;
using Wellezo.Casino.Tracking;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Utility;
using Wellezo.Poker.UI.Popups;
using UnityEngine;

namespace Wellezo.Poker.UI.Screens
{
	public class TableGiftsButton : SeatNumberListener
	{
		private const string ZidDataKey = "zid";
		private const string tableGiftsPopupName = "Table_Gifting_Prefab";

		public string tableGiftsDestination; // data used for popup navigation for using table gifts.
		private string receiverZid; // zid of table gift recipient
		public string ztrackFamily;
		private int seatNumber = -1;

		public void Start()
		{
		}

		public void OnDestroy()
		{
		}

		public override void SetSeatNumber (int seatNumber)
		{
		}

		/// <summary>
		/// Invokes this callback, primarily to be used in the invokeHandler of other dom elements.  (Ex. "Table_Call_Button")
		/// clips that pass in a dictionary with seat numbers that need to be converted to zids
		/// </summary>
		/// <param name="zid">Zid of the table gifts recipient in string form.</param>
		public void SetReceiverZid(string zid)
		{
		}

		public void UpdateFromDictionary(CheckableDictionary dictionary)
		{
		}

		public void OnPress(bool isDown)
		{
		}

		public void ShowTableGiftPopup(string destination, object data)
		{
		}
        
		/// <summary>
		/// Event handler for when the gifting popup has been loaded.
		/// </summary>
		/// <param name="popup">Popup.</param>
		private void OnPopupLoaded(GameObject popup)
		{
		}

		private void SetupTableGiftPreSelection(GameObject popup)
		{
		}
        
		private void SetupOnViewZTrack(GameObject popup)
		{
		}

		/// <summary>
		/// Executes the action to send a ztrack event when the button
		/// is clicked.
		/// </summary>
		public void ExecuteOnClickZTrack()
		{
		}
	}
}
