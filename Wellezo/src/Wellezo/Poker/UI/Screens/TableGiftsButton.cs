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

		private const string ZTrackGenusView = "view";
		private const string ZTrackGenusClick = "click";

		/// <summary>
		/// The button's destination shows the table gift popup.
		/// </summary>
		public void Start()
		{
			Service.Get<Wellezo.Poker.Navigation.INavigationController>().AddDestination(tableGiftsDestination, ShowTableGiftPopup);
		}

		public void OnDestroy()
		{
			Service.Get<Wellezo.Poker.Navigation.INavigationController>().RemoveDestination(tableGiftsDestination, ShowTableGiftPopup);
		}

		public override void SetSeatNumber (int seatNumber)
		{
			this.seatNumber = seatNumber;
		}

		/// <summary>
		/// Invokes this callback, primarily to be used in the invokeHandler of other dom elements.  (Ex. "Table_Call_Button")
		/// clips that pass in a dictionary with seat numbers that need to be converted to zids
		/// </summary>
		/// <param name="zid">Zid of the table gifts recipient in string form.</param>
		public void SetReceiverZid(string zid)
		{
			receiverZid = zid;
		}

		public void UpdateFromDictionary(CheckableDictionary dictionary)
		{
			if (dictionary != null && dictionary.ContainsKey(ZidDataKey))
			{
				SetReceiverZid(dictionary.GetString(ZidDataKey));
			}
		}

		/// <summary>
		/// On release the destination is asked for, with the zid of the player at this button's seat as the receiver.
		/// </summary>
		public void OnPress(bool isDown)
		{
			if (isDown)
			{
				return;
			}
			ExecuteOnClickZTrack();
			Wellezo.Poker.Player.PlayerData player = seatNumber > 0 && Wellezo.Poker.Table.PokerTableFeature.CurrentTable != null ? Wellezo.Poker.Table.PokerTableFeature.CurrentTable.GetPlayerAtSeat(SeatManager.TableSeat(seatNumber)) : null;
			if (player != null)
			{
				SetReceiverZid(player.zid);
			}
			CheckableDictionary data = new CheckableDictionary();
			data.Add(ZidDataKey, receiverZid);
			Service.Get<Wellezo.Poker.Navigation.INavigationController>().NavigateTo(tableGiftsDestination, data);
		}

		public void ShowTableGiftPopup(string destination, object data)
		{
			UpdateFromDictionary(data as CheckableDictionary);
			ApplicationMonoBehaviour.popupController.Show(tableGiftsPopupName, new PopupConfig(), OnPopupLoaded);
		}
        
		/// <summary>
		/// Event handler for when the gifting popup has been loaded.
		/// </summary>
		/// <param name="popup">Popup.</param>
		private void OnPopupLoaded(GameObject popup)
		{
			SetupTableGiftPreSelection(popup);
			SetupOnViewZTrack(popup);
		}

		/// <summary>
		/// The receiver is selected in the popup (none: the controller sends to the user).
		/// </summary>
		private void SetupTableGiftPreSelection(GameObject popup)
		{
			Wellezo.Poker.Unity.Table.TableGift.TableGiftingController controller = popup.GetComponentInChildren<Wellezo.Poker.Unity.Table.TableGift.TableGiftingController>(true);
			if (controller != null)
			{
				controller.SetReceiverZid(receiverZid);
			}
		}
        
		private void SetupOnViewZTrack(GameObject popup)
		{
			TrackGenus(ztrackFamily, ZTrackGenusView);
		}

		/// <summary>
		/// Executes the action to send a ztrack event when the button
		/// is clicked.
		/// </summary>
		public void ExecuteOnClickZTrack()
		{
			TrackGenus(ztrackFamily, ZTrackGenusClick);
		}
	}
}
