/*
 * Passes reconnection progress to a PlayMaker FSM through event names set in the inspector:
 * attempt failed, reconnect started and countdown update. It keeps the countdown's minutes and
 * seconds alongside a localization key for the retrying text.
 */
using UnityEngine;

namespace Wellezo.Poker.UI.Disconnect
{
	public class ReconnectionFsmController : Wellezo.Casino.Unity.Behavior
	{
		public PlayMakerFSM reconnectionEventsFsm;

		public string reconnectAttemptFailedEvent;

		public string reconnectStartedEvent;

		public string updateCountdownEvent;

		public string retryingSecondsLocKey;

		/// <summary>
		/// Both countdown fields start at -1, which is not a real minute or second count, and are
		/// written through the write-only setters below.
		/// </summary>
		private int _countdownMinutes = -1;

		private int _countdownSeconds = -1;

		private int countdownMinutes
		{
			set
			{
				_countdownMinutes = value;
			}
		}

		private int countdownSeconds
		{
			set
			{
				_countdownSeconds = value;
			}
		}

		private void Awake()
		{
		}

		public void HandleReconnectStart()
		{
		}

		public void HandleReconnectAttemptFailed()
		{
		}

		public void HandleReconnectCountdownUpdate(int minutes, int seconds)
		{
		}
	}
}
