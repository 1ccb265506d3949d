/*
 * A messaging popup whose watch button is wired once initialization finishes.
 */
using Wellezo.Casino.Utility;
using Wellezo.Poker.UI.Messaging;
using UnityEngine;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public class WatchToEarnMessagingPopup : BaseMessagingPopup
	{
		public GameObject watchButton;

		protected override void OnInitializeFinished (CheckableDictionary data)
		{
			base.OnInitializeFinished(data);

			UIEventListener.Get(watchButton).SetOnClick(OnWatchClicked);
		}

		protected override void OnDismissAction (GameObject button) {
		}

		private void OnWatchClicked(GameObject button, bool isDown)
		{
			// The action runs on release, where isDown is false, so it happens once per click. It
			// dismisses this popup and then shows the watch-to-earn prompt.
			if(isDown == false)
			{
				Dismiss();

				WatchToEarnPromptController.Display();
			}
		}
	}
}
