using UnityEngine;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.Features.Gifts;
using Wellezo.Poker.Features.CommonGameLogic.UnityImpl;
using Wellezo.Poker.Features.Gifts.UnityImpl;
using Wellezo.Poker.Lobby;
using Wellezo.Casino.Unity;
using Wellezo.Poker.Features.Profile;

namespace Wellezo.Poker.UI.Popups
{
	/// <summary>
	/// This popup shows the user a list of chip gifts received.
	/// </summary>
	public class ChipGiftsReceivedPopup : Popup
	{
		public const string Name = "ChipGiftsReceived";

		/// <summary>
		/// Handling the close of the popup.
		/// </summary>
		public void OnClose()
		{
		}
	}
}
