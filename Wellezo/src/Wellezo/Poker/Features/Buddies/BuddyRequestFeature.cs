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
using Wellezo.Casino.Localization;
using Wellezo.Casino.Platform.SmartFox.Packets.Request;
using Wellezo.Casino.Unity.Assets;

namespace Wellezo.Poker.Features.Buddies
{
	/// <summary>
	/// The registration string repeats the Name constant below, so change both together.
	/// </summary>
	[CasinoFeature("BuddyRequests")]
	public class BuddyRequestFeature : Feature
	{
		/// <summary>
		/// Callers of GetBuddyOptions get the status from the CardOptions answer for their zid
		/// through this delegate.
		/// </summary>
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

		/// <summary>
		/// Filled by SendBuddyRequest and by incoming BuddyRequest packets, and read by
		/// AcceptBuddyRequest, so an accept can send the other player's name along with the zid.
		/// </summary>
		private Dictionary<string, string> zidToPlayerName;

		private FriendListFeature friendList;

		public BuddyRequestFeature()
		{
			this.currentCardOptionsRequests = new Dictionary<string, BuddyOptionsCallback>();
			this.zidToPlayerName = new Dictionary<string, string>();
		}

		protected override void Init()
		{
			SmartfoxConnectionManager.Instance.newActiveSession += this.NewSmartfoxSession;
			// Hooks the session that is already active instead of waiting for the event. If
			// activeSession is null, NewSmartfoxSession adds nothing.
			this.NewSmartfoxSession(null, SmartfoxConnectionManager.Instance.activeSession);
			// friendList is set later, when the callback runs. Until then HandleNewBuddy skips the
			// friend list refresh.
			FriendListFeature.GetSafe((feature, name, successful) => this.friendList = feature as FriendListFeature);
			this.FinishInitialization(true);
		}

		protected override void Dispose(bool isDisposing)
		{
			SmartfoxConnectionManager.Instance.newActiveSession -= this.NewSmartfoxSession;
			// Passing the active session as the old one and null as the new one removes the packet
			// handlers without adding any.
			this.NewSmartfoxSession(SmartfoxConnectionManager.Instance.activeSession, null);
		}

		public void SendBuddyRequest(string zid, string playerName)
		{
			this.zidToPlayerName[zid] = playerName;
			SmartfoxConnectionManager.Instance.activeSession.SendMessage(new AddBuddy { zid = zid });
		}

		public void AcceptBuddyRequest(string zid)
		{
			string playerName;
			// A zid never seen by SendBuddyRequest or HandleBuddyRequest leaves playerName null,
			// and AcceptBuddy is sent with a null name.
			this.zidToPlayerName.TryGetValue(zid, out playerName);
			SmartfoxConnectionManager.Instance.activeSession.SendMessage(new AcceptBuddy { zid = zid, name = playerName });
		}

		public void IgnoreBuddyRequest(string zid)
		{
			SmartfoxConnectionManager.Instance.activeSession.SendMessage(new IgnoreBuddy { zid = zid });
		}

		public void IgnoreAllBuddyRequests()
		{
			SmartfoxConnectionManager.Instance.activeSession.SendMessage(new IgnoreAllBuddy());
		}

		public void GetBuddyOptions(string zid, BuddyOptionsCallback callback)
		{
			// A second request for the same zid before its answer arrives replaces the first
			// callback, so only the latest caller is answered.
			this.currentCardOptionsRequests[zid] = callback;
			SmartfoxConnectionManager.Instance.activeSession.SendMessage(new GetCardOptions { zid = zid });
		}

		private void AddHandlersToSmartfoxSession(SmartfoxSession session)
		{
			// Add and remove pass the same three commands and the same method, so
			// RemoveHandlersFromSmartfoxSession undoes exactly this registration.
			session.AddResponseHandler(new[] { BuddyRequest.Command, NewBuddy.Command, CardOptions.Command }, this.OnSmartfoxPacket);
		}

		private void RemoveHandlersFromSmartfoxSession(SmartfoxSession session)
		{
			session.RemoveResponseHandler(new[] { BuddyRequest.Command, NewBuddy.Command, CardOptions.Command }, this.OnSmartfoxPacket);
		}

		private void NewSmartfoxSession(SmartfoxSession oldSession, SmartfoxSession newSession)
		{
			if (oldSession != null)
			{
				this.RemoveHandlersFromSmartfoxSession(oldSession);
			}
			if (newSession != null)
			{
				this.AddHandlersToSmartfoxSession(newSession);
			}
		}

		/// <summary>
		/// Dispatch goes by the packet's runtime type, not commandName. A packet of any other type
		/// is ignored.
		/// </summary>
		private void OnSmartfoxPacket(string commandName, ISmartFoxPacket packet)
		{
			if (packet is BuddyRequest)
			{
				this.HandleBuddyRequest((BuddyRequest)packet);
			}
			else if (packet is NewBuddy)
			{
				this.HandleNewBuddy((NewBuddy)packet);
			}
			else if (packet is CardOptions)
			{
				this.HandleCardOptions((CardOptions)packet);
			}
		}

		private void HandleBuddyRequest(BuddyRequest packet)
		{
			this.zidToPlayerName[packet.zid] = packet.name;
			// The popup is created through a callback, and the lambda captures this packet so the
			// banner later gets its zid, picture and name.
			PopupFactory.Instance.CreatePopup(BuddyRequestPopupName, popup => this.OnBuddyRequestPopupCreated(popup, packet), true);
		}

		private void HandleNewBuddy(NewBuddy packet)
		{
			if (this.friendList != null)
			{
				this.friendList.UpdateFriendListForced();
			}
			PopupFactory.Instance.CreatePopup(BuddyAcceptedPopupName, popup => this.OnNewBuddyPopupCreated(popup, packet), true);
		}

		private void HandleCardOptions(CardOptions packet)
		{
			BuddyOptionsCallback callback;
			// A CardOptions answer for a zid with no pending request is dropped.
			if (this.currentCardOptionsRequests.TryGetValue(packet.zid, out callback))
			{
				// The entry is removed before the callback runs. If the callback calls
				// GetBuddyOptions again for the same zid, its new entry stays registered.
				this.currentCardOptionsRequests.Remove(packet.zid);
				callback(packet.buddyRequestStatus);
			}
		}

		private void OnBuddyRequestPopupCreated(GameObject popup, BuddyRequest packet)
		{
			BuddyRequestBanner banner = popup.GetComponent<BuddyRequestBanner>();
			// If the popup has no BuddyRequestBanner component, it stays unfilled and the request
			// can't be answered through it.
			if (banner == null)
			{
				return;
			}
			banner.playerZid = packet.zid;
			banner.profilePictureUrl = packet.profilePicture;
			banner.SetPlayerName(packet.name);
			banner.RefreshPlayerImage();
		}

		private void OnNewBuddyPopupCreated(GameObject popup, NewBuddy packet)
		{
			OneImageBanner banner = popup.GetComponent<OneImageBanner>();
			if (banner == null)
			{
				return;
			}
			if (banner.bodyLabel != null)
			{
				banner.bodyLabel.text = string.Format(LocalizationService.Get(LocTokenForNewBuddy), packet.name);
			}
			if (!string.IsNullOrEmpty(packet.profilePicture))
			{
				// The lambda captures this banner, so the texture goes to the banner that asked
				// for it. The banner is also passed as the request's owner object.
				AssetManager.Instance.Load<Texture2D>(banner, packet.profilePicture, (path, asset) => this.NewBuddyImageLoaded(path, asset, banner));
			}
		}

		private void NewBuddyImageLoaded(string path, Object asset, OneImageBanner banner)
		{
			// Unity's overloaded equality makes a destroyed banner compare equal to null, so a
			// texture that arrives after the banner is gone is not applied.
			if (banner != null && asset is Texture)
			{
				banner.image.mainTexture = (Texture)asset;
			}
		}
	}
}
