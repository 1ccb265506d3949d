/*
 * Shows banners when a friend's presence changes. Start creates the friend presence feature, and
 * its load callback requests the private chat feature. OnZoomMessage, which OnDestroy detaches
 * from the feature's four presence events, ignores the local player's own messages, records the
 * time of the latest banner and picks a banner by the message action. CreateFriendBanner creates
 * each popup asynchronously and passes its OneImageBanner to a setup method, which reads
 * zoomFriendData, the last stored message, when the popup arrives. DisplayLiveJoinBanner limits
 * banners by a global period and a per-friend period, using times kept in local storage.
 */
using System;
using UnityEngine;
using Unity.ZTools.Analytics;
using Wellezo.Casino.Config;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Unity.Utility;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Zoom;
using System.Collections.Generic;
using Wellezo.Poker.Features.FriendPresence;
using Wellezo.Casino.PrivateChat;
using TableManager = Wellezo.Poker.Table.PokerTableFeature;

namespace Wellezo.Poker.Unity.FriendPresence
{
	public partial class FriendPresence : Behavior
	{
		/// <summary>
		/// Several banners share a prefab: joined, absent and spectating use one, and invitation
		/// and live join use the other. Only the setup callback makes them differ.
		/// </summary>
		private const string Channel = "FriendPresence";
		private const string FriendJoinedPopupName = "FriendJoinedBannerPopup";
		private const string FriendInvitationPopupName = "FriendOnlineBannerPopup";
		private const string LiveJoinPopupName = "FriendOnlineBannerPopup";
		private const string FriendAbsentOnLiveJoinPopupName = "FriendJoinedBannerPopup";
		private const string FriendSpectatingPopupName = "FriendJoinedBannerPopup";
		private const string FriendInvitationKey = "friendInvite.messageLabel";
		private const string FriendJoinedLocKey = "friendJoinedTable.messageLabel";
		private const string FriendAbsentLocKey = "friendAbsentOnLiveJoin.messageLabel";
		private const string FriendSpectatingLocKey = "friendSpectating.messageLabel";
		/// <summary>
		/// The first key holds the time of the latest banner of any kind. The second is a prefix,
		/// completed with a friend's snUid, that holds the time of that friend's latest live-join
		/// banner.
		/// </summary>
		private const string LastAnyBannerTimeKey = "joinFriend.lastAnyBannerTime";
		private const string LastBannerTimeKey = "joinFriend.lastBannerTime:";
		private const string NoStakesLabelKey = "joinFriend.noStakesLabel";
		private const string OnlineLabelKey = "joinFriend.onlineLabel";
		private const string StakesLabelKey = "joinFriend.stakesLabel";
		/// <summary>
		/// Config levers for the two periods. With the default of 0, a banner is blocked only when
		/// a stored time is later than the current time.
		/// </summary>
		private const string GloablBannerTimeLeverKey = "feature.UnifiedClient.globalBuddyBannerPeriod";
		private const string BannerTimeLeverKey = "feature.UnifiedClient.buddyBannerPeriod";
		private const double DefaultBannerTime = 0.0;
		private const double DefaultGlobalBannerTime = 0.0;

		/// <summary>
		/// Holds the banner set up for live join; every other setup method resets it to null.
		/// </summary>
		private OneImageBanner liveJoinPopup;
		/// <summary>
		/// The latest presence message. All setup methods read it, and each new message overwrites
		/// it.
		/// </summary>
		private ZoomDataTransferObject zoomFriendData;

		public void Start()
		{
			FriendPresenceFeature.Create(OnFriendPresenceFeatureLoaded);
		}

		/// <summary>
		/// Once presence has loaded, private chat is requested with TablePrivateChatGetLoadCallback
		/// as the load callback.
		/// </summary>
		private void OnFriendPresenceFeatureLoaded(Feature genericFeature, string name, bool successful)
		{
			CasinoApp.Instance.features.GetFeatureSafe<PrivateChatFeature>(
				TablePrivateChatGetLoadCallback, PrivateChatFeature.PrivateChatShouldLoadDelegates);
		}

		public void OnDestroy()
		{
			// CasinoApp may already be gone during teardown, so nothing is detached then.
			if(CasinoApp.Instance != null)
			{
				var friendPresence = CasinoApp.Instance.features.GetFeature<FriendPresenceFeature>();
				if(friendPresence != null)
				{
					friendPresence.BuddyCameOnline -= OnZoomMessage;
					friendPresence.ActiveFriendSitDown -= OnZoomMessage;
					friendPresence.ActiveFriendSpectating -= OnZoomMessage;
					friendPresence.FriendSitOutOrAway -= OnZoomMessage;
				}
			}
		}
		
		/// <summary>
		/// Every message from another player resets the global banner time, even when the chosen
		/// banner is later skipped or dismissed.
		/// </summary>
		private void OnZoomMessage(ZoomDataTransferObject zoomData)
		{
			// Make sure it's not the local player
			if (zoomData.snUid == FriendPresenceFeature.Instance.myPlayerId)
			{
				return;
			}

			double currentTime = Wellezo.Casino.Utility.TimeManager.Instance.ServerClientCurrentTime();
			LocalStorage.instance.SetDouble(LastAnyBannerTimeKey, currentTime);
				
			ShowInvitationBanner(zoomData);
		}
		
		/// <summary>
		/// Dispatch by action: came online shows the invitation, spectating shows the spectating
		/// banner, sat down shows the joined banner only when the buddy-active notification
		/// preference is on, away shows the absent banner, and any other action logs a warning.
		/// </summary>
		private void ShowInvitationBanner(ZoomDataTransferObject zoomData)
		{
			// zoom response data
			zoomFriendData = zoomData;

			switch (zoomData.action) 
			{
			case ZoomDataTransferObject.Action.PLAYER_CAME_ONLINE:
				{
					DisplayInvitationBanner ();
				}
				break;
			case ZoomDataTransferObject.Action.PLAYER_SPECTATING:
				{
					DisplayBuddySpectatingBanner(zoomData.snUid);
				}
				break;
			case ZoomDataTransferObject.Action.PLAYER_SAT_DOWN:
				{
					if (CasinoApp.Instance.Preferences.Get(Features.Notifications.NotificationsConstants.BuddyActivePreferenceName, 
						Features.Notifications.NotificationsConstants.BuddyActivePrefDefaultValue)) 
					{
						DisplayBuddyJoinedBanner();
					}
				}
				break;
			case ZoomDataTransferObject.Action.PLAYER_AWAY:
				{
					DisplayBuddyAbsentOnLiveJoinBanner (zoomData.snUid);
				}
				break;
			default:
				{
					UnityEngine.Debug.LogWarning("FriendPresence Invalid action from server: #" + zoomData.action);
				}
				break;
			}
		}

		/// <summary>
		/// The global check runs first. With the last banner at 100, a period of 30 and a current
		/// time of 120, 100 + 30 &gt; 120, so nothing is shown. The per-friend check works the same
		/// way with that friend's stored time, and passing it stamps the friend's time with the
		/// current time before the banner is created.
		/// </summary>
		private void DisplayLiveJoinBanner()
		{
			double liveJoinTime = LocalStorage.instance.GetDouble (LastAnyBannerTimeKey);
			
			var liveBannerPeriod = CasinoApp.Instance.features.GetConfigLeverValue (GloablBannerTimeLeverKey, 
			                                                                               DefaultGlobalBannerTime);
			
			double currentTime = Wellezo.Casino.Utility.TimeManager.Instance.ServerClientCurrentTime ();
			
			if (liveJoinTime + liveBannerPeriod > currentTime) 
			{
				return;
			}
			
			var bannerPeriod = (double)CasinoApp.Instance.features.GetConfigLeverValue (BannerTimeLeverKey, 
			                                                                                   DefaultBannerTime);
			
			// With no stored message, the per-friend check is skipped.
			if (this.zoomFriendData != null) 
			{
				double lastBannerTime = LocalStorage.instance.GetDouble (LastBannerTimeKey + this.zoomFriendData.snUid);
				
				if (lastBannerTime + bannerPeriod > currentTime) 
				{
					return;
				}
				
				LocalStorage.instance.SetDouble (LastBannerTimeKey + this.zoomFriendData.snUid, TimeManager.Instance.ServerClientCurrentTime ());
			}
			
			CreateFriendBanner (LiveJoinPopupName, SetupLiveJoinPopup);
			
			if (this.zoomFriendData.action == ZoomDataTransferObject.Action.PLAYER_CAME_ONLINE) 
			{
				this.LogLiveJoinBannerEvent (Analytics.Genus.BuddyOnline.ToString ().ToLower ());
			}
			else if (this.zoomFriendData.action == ZoomDataTransferObject.Action.PLAYER_SAT_DOWN) 
			{
				this.LogLiveJoinBannerEvent (Analytics.Genus.BuddyJoined.ToString ().ToLower ());
			}
		}
		
		private void DisplayBuddyJoinedBanner()
		{
			CreateFriendBanner (FriendJoinedPopupName, SetupBuddyJoinedPopup);
		}

		private void DisplayInvitationBanner()
		{
			CreateFriendBanner (FriendInvitationPopupName, SetupInvitationPopup);
		}

		private void DisplayBuddyAbsentOnLiveJoinBanner(string friendSnuid)
		{
			SetZoomFriendData (friendSnuid);

			CreateFriendBanner (FriendAbsentOnLiveJoinPopupName, SetupBuddyAbsentOnLiveJoinPopup);
		}
		
		private void DisplayBuddySpectatingBanner(string friendSnuid)
		{
			SetZoomFriendData (friendSnuid);

			CreateFriendBanner (FriendSpectatingPopupName, SetupBuddySpectatingPopup);
		}

		/// <summary>
		/// Creates an empty message when none is stored. Otherwise only snUid changes, so the name
		/// and picture still come from the last stored message.
		/// </summary>
		private void SetZoomFriendData(string friendSnuid)
		{
			if (zoomFriendData == null)
			{
				zoomFriendData = new ZoomDataTransferObject();
			}

			zoomFriendData.snUid = friendSnuid;
		}

		/// <summary>
		/// Popup creation is asynchronous. The callback receives the created popup's OneImageBanner
		/// component, which is null if the prefab has none.
		/// </summary>
		private void CreateFriendBanner(string bannerName, System.Action<OneImageBanner> callback)
		{
			PopupFactory.Instance.CreatePopup(bannerName, delegate(GameObject popup)
			             { callback(popup.GetComponent<OneImageBanner>()); });
		}

		/// <summary>
		/// Pressing this banner's background runs the throttle checks again and may create another
		/// live-join banner.
		/// </summary>
		private void SetupLiveJoinPopup(OneImageBanner popupScript)
		{
			popupScript.backgroundButton.onClick = this.DisplayLiveJoinBanner;

			this.liveJoinPopup = popupScript;
		}

		/// <summary>
		/// The joined banner shows the friend's picture, first name and the localized joined
		/// message, and its background press runs the banner's own BackgroundPressed handler.
		/// </summary>
		private void SetupBuddyJoinedPopup(OneImageBanner banner)
		{
			//load and update profiipic image in 
			this.LoadProfilePic(banner);
			banner.topnameLabel.text = this.zoomFriendData.firstName;
			banner.rightnameLabel.text = Wellezo.Casino.Localization.LocalizationService.Get(FriendJoinedLocKey);
			banner.backgroundButton.onClick = banner.BackgroundPressed;
			this.liveJoinPopup = null;

			this.LogLiveJoinBannerEvent(Analytics.Genus.BuddyRoomJoined.ToString().ToLower());
		}
		
		private void SetupBuddyAbsentOnLiveJoinPopup(OneImageBanner banner)
		{
			//load and update profiipic image in 
			this.LoadProfilePic(banner);
			banner.topnameLabel.text = this.zoomFriendData.firstName;
			banner.rightnameLabel.text = Wellezo.Casino.Localization.LocalizationService.Get(FriendAbsentLocKey);
			banner.backgroundButton.onClick = banner.BackgroundPressed;
			this.liveJoinPopup = null;
		}
		
		private void SetupBuddySpectatingPopup(OneImageBanner banner)
		{
			//load and update profiipic image in 
			this.LoadProfilePic(banner);
			banner.topnameLabel.text = this.zoomFriendData.firstName;
			banner.rightnameLabel.text = Wellezo.Casino.Localization.LocalizationService.Get(FriendSpectatingLocKey);
			banner.backgroundButton.onClick = banner.BackgroundPressed;
			this.liveJoinPopup = null;
		}
		
		/// <summary>
		/// For table events and tournaments, the session's message data for the message's channel
		/// is looked up, and the banner is dismissed when that entry's playerZid equals the
		/// friend's zid. For any other message type, the banner is dismissed when the lobby table
		/// id differs from the message's room id.
		/// </summary>
		private void SetupInvitationPopup(OneImageBanner banner)
		{
			//  We've been getting a bug with Zoom firing off inviations when you hit different tables.
			//  We don't know if anybody can actually reproduce this, but it appears as if we were
			//    getting inviations from tables that we weren't at or inviting friends to tables that
			//    we weren't at.
			//  We're going to see if we can get the fresh LobbyInfo from the server to see if we're still
			//    at the same table that the message came from before showing the banner.
			LobbyInfo info = LobbyInfo.Parse(CasinoApp.Instance.UserData.LobbyInfo);
			bool isGameEvent = (zoomFriendData.type == (int)ZoomDataTransferObject.Type.TableEvent) ||
				(zoomFriendData.type == (int)ZoomDataTransferObject.Type.Tournament);
			if (isGameEvent)
			{
				// try and grab the table for members that are counted as a game event - these are members
				// that are not counted on the lobby info as joined to the table (spectators)
				SerializableDictionary table = HashUtil.GetDictionary(CasinoApp.Instance.UserData.ActiveSession.MessageData, 
				                                                           zoomFriendData.channel);
				if (table != null)
				{
					// playerZid is -1 when the entry has none.
					int playerZid = table.GetInt("playerZid", -1);
					
					//  We've added the check to see if table becomes null.  If it's null, a buddy has likely
					//    left the table and the client hasn't fully realized yet.  Don't allow the potecial
					//    exception until the client realizes that it's not in the table.
					if (table != null && (playerZid == zoomFriendData.zid))
					{
						banner.Dismiss();
						return;
					}
				}
			}
			else if (info.tableId != zoomFriendData.roomIdAsLong)
			{
				banner.Dismiss();
				return;
			}
			
			this.LoadProfilePic(banner);
			banner.topnameLabel.text = this.zoomFriendData.firstName;
			banner.rightnameLabel.text = string.Format(Wellezo.Casino.Localization.LocalizationService.Get(FriendInvitationKey), this.zoomFriendData.firstName);
			// The snUid is copied to a local, so the join button targets this friend even after a
			// later message replaces zoomFriendData.
			string friendSnUid = this.zoomFriendData.snUid;
			banner.backgroundButton.onClick = delegate { FriendPresenceFeature.Instance.JoinFriend(friendSnUid); };
			this.liveJoinPopup = null;
		}

		/// <summary>
		/// The picture loads asynchronously, and AssetLoadCallback receives the same banner back.
		/// </summary>
		private void LoadProfilePic(OneImageBanner banner)
		{
			ImageManager.instance.AsyncSetImage(this.zoomFriendData.pictureUrl, banner.profileImageSprite.spriteName, banner.profileImage.material, this.AssetLoadCallback, banner);
		}
		
		/// <summary>
		/// A load whose path no longer matches the stored picture URL, such as one for an earlier
		/// friend, is ignored. Otherwise the asset, cast to UIAtlas, is set on the sprite with the
		/// label text as sprite name, but only when the sprite, the label and the atlas all exist.
		/// </summary>
		private void AssetLoadCallback(OneImageBanner banner, string path, UnityEngine.Object asset)
		{
			if (path == this.zoomFriendData.pictureUrl)
			{
				FpProfileImageUpdateData d = banner.GetComponent<FpProfileImageUpdateData>();
				UIAtlas texture = (UIAtlas)asset;

				if (d != null && d.Sprite != null && d.Label != null && texture != null)
				{
					d.Sprite.atlas = texture;
					d.Sprite.spriteName = d.Label.text;
					d.Sprite.MakePixelPerfect();
				}
			}
		}

		private void LogLiveJoinBannerEvent(string genus)
		{
		}

		/// <summary>
		/// Runs the live-join throttle first, then logs a spectating tap event, adding the table id
		/// when a table feature exists.
		/// </summary>
		private void OnSpectatingBannerTap(OneImageBanner banner)
		{
			this.DisplayLiveJoinBanner();
			TableManager activeTable = CasinoApp.Instance.features.GetFeature<TableManager>();

			Dictionary<string,string> trackingData = new Dictionary<string, string>();
			trackingData.Add("buddy_action", ZoomDataTransferObject.Action.PLAYER_SPECTATING.ToString());
			if(activeTable != null)
			{
				trackingData.Add("table_id", activeTable.ActiveTable.TableId.ToString());
			}
			trackingData.Add("tap_or_dismiss", Analytics.IsDeviceError.Error.ToString().ToLower());
			trackingData.Add("tap_timeout", Analytics.Count._0.ToString().ToLower());

			ZTracking.GameLogger.LogEvent(Analytics.Kingdom.Live, 
			                              Analytics.Phylum.BuddyPopup, 
			                              Analytics.Genus.BuddySpectatingTap.ToString().ToLower(),
			                              Analytics.Family.Player,
			                              Analytics.Order.Engagement,
			                              null, null, trackingData);
		}
		
		/// <summary>
		/// Puts the stored texture on the sprite once one has been loaded.
		/// </summary>
		private void ProfileImageUpdater(OneImageBanner banner)
		{
			FpProfileImageUpdateData d = banner.GetComponent<FpProfileImageUpdateData>();
			if (d.Texture != null) d.Sprite.atlas = d.Texture;
		}
		
		/// <summary>
		/// Automatic closing and manual closing both end in HandleBannerClose.
		/// </summary>
		private void AutoCloseBanner(OneImageBanner banner)
		{
			this.HandleBannerClose();
		}
		
		private void OnBannerClose(OneImageBanner banner)
		{
			this.HandleBannerClose();
		}
		
		/// <summary>
		/// A tap close also logs a BuddyOnlineTap event, adding the table id when a table feature
		/// exists.
		/// </summary>
		private void OnTapBannerClose(OneImageBanner banner)
		{
			var trackingData = new Dictionary<string, string>();

			this.HandleBannerClose();
			TableManager activeTable = CasinoApp.Instance.features.GetFeature<TableManager>();
		
			trackingData.Add(Analytics.Key.VALUE, Analytics.Phylum.Table.ToString().ToLower());
			
			if(activeTable != null)
			{
				trackingData.Add("table_id", activeTable.ActiveTable.TableId.ToString());
			}

			trackingData.Add("type", Analytics.IsDeviceError.Error.ToString().ToLower());
			trackingData.Add("trigger", Analytics.Count._0.ToString().ToLower());

			ZTracking.GameLogger.LogEvent(Analytics.Kingdom.Live, 
			                              Analytics.Phylum.BuddyPopup, 
			                              Analytics.Genus.BuddyOnlineTap.ToString().ToLower(),
			                              Analytics.Family.Player, 
			                              Analytics.Order.Engagement,
			                              null,
			                              null,
			                              trackingData);

		}

		private void OnBannerPopupDismissed(Popup sender, PopupDismissedEventArgs e)
		{
		}

		private void OnLiveJoinPopupDismissed(Popup sender, PopupDismissedEventArgs e)
		{
		}
	}
}
