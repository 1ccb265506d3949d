/*
 * Per-session holder for the data used to track how a SmartFox session is created: timers for the
 * server list, the connection and the login, sample rates, the session source and a reuse count.
 * It declares one handler for each step that PokerSession reports: server list request, connection
 * start and result, login request, logKO, disconnect and logout. Every method body is empty,
 * including the constructor, RegisterEventListeners and Dispose, so no handler is subscribed and
 * every field keeps its default.
 */
using System;
using UnityEngine;
using Wellezo.Casino.Auth;
using Wellezo.Casino.Platform.Network;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.Tracking;
using Wellezo.Poker.Smartfox;

namespace Wellezo.Poker.StatTracking
{
	public class SmartfoxTracker : IDisposable 
	{
		/// <summary>
		/// Counter name that session tracking reports under.
		/// </summary>
		public const string CounterName = "sfx_session";

		private PokerRouter.SessionSource source;
		
		private StatTimeTracker sessionCreationTimer;

		private StatTimeTracker getServerListTimer;

		private StatTimeTracker serverConnectionTimer;

		private StatTimeTracker loginTimer;
		
		private bool isFlowSet;

		private SmartfoxCreationFlow creationFlow;
		
		private double secondsSincePaused;

		private int sessionReuseCount;

		/// <summary>
		/// Both rates stay 0, since no method writes them; Track takes its rate per call instead.
		/// </summary>
		private int successSampleRate;
		private int failureSampleRate;

		public SmartfoxTracker()
		{
		}
		
		public void RegisterEventListeners() 
		{
		}

		public void Dispose()
		{
		}
		
		private void OnSmartfoxSessionSourceChanged(PokerRouter.SessionSource attemptSource, double secondsSincePaused)
		{
		}
		
		private void OnNewSmartfoxSessionCreationAttempted()
		{
		}
		
		private void OnSmartfoxSessionReused()
		{
		}
		
		private void OnGetSmartfoxServerListRequestSent()
		{
		}
		
		private void OnGetServerListRequestSucceeded()
		{
		}

		private void OnGetServerListRequestFailed(int error)
		{
		}
		
		private void OnSmartfoxConnectionStarted()
		{
		}
		
		private void OnSmartfoxConnectionSucceeded()
		{
		}
		
		private void OnSmartfoxConnectionFailed(Exception e)
		{
		}
		
		private void OnSmartfoxLoginRequestSent()
		{
		}
		
		private void OnLoggedIn()
		{
		}

		private void OnSmartfoxLogKo(string errorMessage)
		{
		}
		
		private void OnSmartfoxDisconnect(DisconnectReason reason, Exception e)
		{
		}

		private void OnLogout(User user, User.LogoutReason reason)
		{
		}

		private void Track(string kingdom, string phylum, string className, string inputValue, string genus, string milestone, int sampleRate)
		{
		}
		
		private void TrackSuccess(string kingdom, string phylum, string className, string inputValue, string genus, string milestone)
		{
		}
		
		private void TrackFailure(string kingdom, string phylum, string className, string inputValue, string genus, string milestone)
		{
		}
		
		private void AddSessionListeners()
		{
		}
		
		private void RemoveSessionListeners()
		{
		}
		
		private void AddPokerRouterListeners()
		{
		}
		
		private void RemovePokerRouterListeners()
		{
		}
	}
}
