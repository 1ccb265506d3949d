/*
 * Feature registered as BuddyRequests for sending, accepting and ignoring buddy requests by player
 * zid. It can also ask for a player's buddy options through a callback that receives a
 * CardOptions.BuddyRequestStatus. It works through SmartfoxSession packets, with separate handlers
 * for BuddyRequest, NewBuddy and CardOptions. NewSmartfoxSession receives both the old and the new
 * session, alongside methods that add or remove handlers on one session. Two string-keyed maps
 * hold pending option callbacks and player names.
 */
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.FriendManagement;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Utility;
using Wellezo.Poker.FeatureFramework;
using System.Collections.Generic;
using UnityEngine;

namespace Wellezo.Poker.Features.Buddies
{
	[CasinoFeature("BuddyRequests")]
	public class BuddyRequestFeature : Feature
	{
		public delegate void BuddyOptionsCallback(CardOptions.BuddyRequestStatus status);

		public const string Name = "BuddyRequests";

		/// <summary>
		/// Same string as the BuddyRequestBanner class name.
		/// </summary>
		public const string BuddyRequestPopupName = "BuddyRequestBanner";

		public const string BuddyAcceptedPopupName = "NewBuddyBanner";

		public const string LocTokenForNewBuddy = "addbuddyresult.message";

		/// <summary>
		/// Keyed by string, so it holds at most one callback per key.
		/// </summary>
		private Dictionary<string, BuddyOptionsCallback> currentCardOptionsRequests;

		private Dictionary<string, string> zidToPlayerName;

		private FriendListFeature friendList;

		public BuddyRequestFeature()
		{
		}

		protected override void Init()
		{
		}

		protected override void Dispose(bool isDisposing)
		{
		}

		public void SendBuddyRequest(string zid, string playerName)
		{
		}

		public void AcceptBuddyRequest(string zid)
		{
		}

		public void IgnoreBuddyRequest(string zid)
		{
		}

		public void IgnoreAllBuddyRequests()
		{
		}

		public void GetBuddyOptions(string zid, BuddyOptionsCallback callback)
		{
		}

		private void AddHandlersToSmartfoxSession(SmartfoxSession session)
		{
		}

		private void RemoveHandlersFromSmartfoxSession(SmartfoxSession session)
		{
		}

		private void NewSmartfoxSession(SmartfoxSession oldSession, SmartfoxSession newSession)
		{
		}

		private void OnSmartfoxPacket(string commandName, ISmartFoxPacket packet)
		{
		}

		private void HandleBuddyRequest(BuddyRequest packet)
		{
		}

		private void HandleNewBuddy(NewBuddy packet)
		{
		}

		private void HandleCardOptions(CardOptions packet)
		{
		}

		private void OnBuddyRequestPopupCreated(GameObject popup, BuddyRequest packet)
		{
		}

		private void OnNewBuddyPopupCreated(GameObject popup, NewBuddy packet)
		{
		}

		private void NewBuddyImageLoaded(string path, Object asset, OneImageBanner banner)
		{
		}
	}
}
