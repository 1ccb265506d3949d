using UnityEngine;
using Wellezo.Poker.Auth;
using Wellezo.Casino.Unity.UI.Popups;

namespace Wellezo.Poker.UI.Popups
{
	public class ChatWindowPopup : Popup
	{
		private bool autoDismissed = false;

		public void AutoDismiss()
		{
		}
	}
}
