using UnityEngine;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.Lobby;
using Wellezo.Casino.Unity;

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
