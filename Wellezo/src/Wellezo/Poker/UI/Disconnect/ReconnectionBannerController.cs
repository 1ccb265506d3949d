/*
 * Runs the disconnection banner: it handles manual reconnect presses and timed automatic reconnect
 * attempts, and holds a ReconnectionFsmController for banner state. Counters are logged with the
 * "flow" counter and "disconnect_banner" kingdom constants, while the class and genus are passed
 * in per call.
 */
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Network;

namespace Wellezo.Poker.UI.Disconnect
{
	public class ReconnectionBannerController : Wellezo.Casino.Unity.Behavior
	{
		private const string DisconnectBannerCounter = "flow";

		private const string DisconnectBannerKingdom = "disconnect_banner";

		public ReconnectionFsmController fsmController;

		/// <summary>
		/// Intervals for successive automatic attempts, indexed by currentReconnectAttemptIndex.
		/// </summary>
		public List<float> reconnectAttemptIntervals;

		/// <summary>
		/// Decides whether a manual retry also advances currentReconnectAttemptIndex, the same
		/// index that automatic attempts use.
		/// </summary>
		public bool incrementReconnectIndexOnManualRetry;

		private bool initialReconnectFailed;

		private bool attemptingReconnect;

		private bool countdownInProgress;

		/// <summary>
		/// Position in reconnectAttemptIntervals for the next attempt.
		/// </summary>
		private int currentReconnectAttemptIndex;

		private void Awake()
		{
		}

		private void OnDestroy()
		{
		}

		public void OnPressedReconnectButton()
		{
		}

		public void TrackDismissal()
		{
		}

		public void StartReconnect()
		{
		}

		public void StartAutoReconnectTimer()
		{
		}

		private void OnReconnectAttempted()
		{
		}

		private void LogCounter(string trackClass, string trackGenus)
		{
		}
	}
}
