// The start (not part of the game): the debug screen's delete credentials button (--delete-credentials). Once the
// lobby shows, the host asks the screen manager for the debug screen, as its button in the scene does, and presses
// the screen's "delete secure guest credentials" button (DeleteCredentials, which the screen's prefab holds); with
// --prefs the next start then goes to the Login screen.
using System;
using UnityEngine;
using Wellezo.Casino.Unity.UI;
using Wellezo.Poker.UI.Screens;

namespace Host
{
	public class DebugScene : MonoBehaviour
	{
		private bool requested;

		public static void Add()
		{
			GameObject player = new GameObject("DebugScreenButton");
			DontDestroyOnLoad(player);
			player.AddComponent<DebugScene>();
		}

		private void Update()
		{
			ScreenManager screens = FindObjectOfType<ScreenManager>();
			if (!this.requested && screens != null && screens.toScreen == LobbyScreen.Name && !screens.isScreenLoading)
			{
				Console.WriteLine("[Host] Open the debug screen");
				this.requested = true;
				screens.RequestScreenAsync(DebugScreen.Name);
			}
			DebugScreen debug = FindObjectOfType<DebugScreen>();
			if (debug != null)
			{
				Console.WriteLine("[Host] Debug screen: delete secure guest credentials");
				enabled = false;
				debug.gameObject.AddComponent<DeleteCredentials>().DeleteSecureGuestCredentials();
			}
		}
	}
}
