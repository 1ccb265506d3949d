/*
 * Button that opens either the social hub or the friend list popup and keeps the friends badge
 * current. Start picks the mode from a config lever or the serialized useSocialHub flag, then
 * creates the friend presence feature. Its callback requests private chat, and private chat's
 * ConversationsChanged event pushes the unread conversation count into the badge feature under the
 * private chat lever key. OnDestroy detaches from both private chat and the badge refresh event.
 */
using UnityEngine;
using Wellezo.Core.Util;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Zoom;
using System.Collections;
using System.Collections.Generic;
using Unity.ZTools.Analytics;
using Wellezo.Casino.PrivateChat;
using Wellezo.Poker.Features.FriendPresence;

namespace Wellezo.Poker.Unity.FriendPresence
{
	public class FriendPresenceButton : Behavior
	{
		private const long MaxBadgeCountDisplayed = 99L;
		private const string BuddyListBadgeCountExtra = "buddyList.countWithExtra";

		// Prefab names
		public const string FriendListPrefabName = "FriendPresencePopup";
		public const string SocialHubPrefabName = "SocialHubPopup";

		public const string SocialHubFeatureLever = "feature.UnifiedClient.UseSocialHub";
		public const string PrivateChatFeatureLever = "feature.UnifiedClient.PrivateChat";
		/// <summary>
		/// Badge keys that other components share.
		/// </summary>
		public const string BuddyCountBadgeKey = "onlineBuddiesCount";
		public const string UnreadMessageCountKey = "unreadMessageCount";

		// ZTrack constants
		private const string ZtrackCounterSocial = "social";
		private const string ZtrackKingdomFriendList = "friend_list";
		private const string ZtrackGenusClick = "click";
		private const string ZtrackGenusView = "view";
		private const string ZtrackPhylumTable = "table";
		private const string ZtrackPhylumLobby = "lobby";

		[UnityEngine.SerializeField]
		private bool useSocialHub;

		/// <summary>
		/// Set when the friend list popup is created. While it is set, further presses open no
		/// second list.
		/// </summary>
		private GameObject activeFriendList;
		private bool socialHubEnabled;
		private int badgeCount;

		void Start()
		{		
			// Either the lever or the inspector flag turns the social hub on.
			this.socialHubEnabled = CasinoApp.Instance.features.GetConfigLeverValue(SocialHubFeatureLever, false) || this.useSocialHub;
			FriendPresenceFeature.Create(FriendPresenceFeatureInitialized);
		}

		private void OnDestroy()
		{
			if(CasinoApp.Instance != null && CasinoApp.Instance.features != null)
			{
				PrivateChatFeature privateChat = CasinoApp.Instance.features.GetFeature<PrivateChatFeature>();
				if(privateChat != null)
				{
					privateChat.ConversationsChanged -= OnPrivateChatMessageCountsChanged;
				}
				var instance = PresenceBadgeRefreshFeature.GetFeatureInstance();
				if (instance != null)
				{
					instance.OnShowBadgeRefresh -= HandleDisplayedBadgeCountRefresh;
				}
			}
		}

		private void FriendPresenceFeatureInitialized(Feature genericFeature, string name, bool successful)
		{
			CasinoApp.Instance.features.GetFeatureSafe<PrivateChatFeature>(
				OnPrivateChatInitialized, PrivateChatFeature.PrivateChatShouldLoadDelegates);
		}
			
		/// <summary>
		/// Only a successful load subscribes. The current unread count is pushed once right away,
		/// so the badge is correct before any change arrives.
		/// </summary>
		private void OnPrivateChatInitialized(Feature feature, string name, bool successful)
		{
			if (successful && feature is PrivateChatFeature)
			{
				PrivateChatFeature privateChatFeature = feature as PrivateChatFeature;
				privateChatFeature.ConversationsChanged += OnPrivateChatMessageCountsChanged;
				RefreshDisplayedBadgeCount(privateChatFeature.NumUnreadConversations, PrivateChatFeatureLever);
			}
		}

		/// <summary>
		/// The badge value is the feature's NumUnreadConversations, read again through
		/// GetFeatureSafe, not a sum of the counts passed in.
		/// </summary>
		private void OnPrivateChatMessageCountsChanged(IDictionary<long, int> messageCounts)
		{
			CasinoApp.Instance.features.GetFeatureSafe<PrivateChatFeature>(
				(feature, name, success) => { RefreshDisplayedBadgeCount(((PrivateChatFeature) feature).NumUnreadConversations, PrivateChatFeatureLever); }, 
				PrivateChatFeature.PrivateChatShouldLoadDelegates);
		}
		
		/// <summary>
		/// Acts only on press down. In social hub mode, being offline or logged out shows a
		/// not-connected popup and stops; otherwise a click is logged and the hub opens. In friend
		/// list mode, a press is ignored while a list exists; otherwise a friend search starts and
		/// the list opens.
		/// </summary>
		public void OnPress(bool isDown)
		{
			if (isDown)
			{
				if(socialHubEnabled)
				{
					if(CasinoApp.Instance.IsOffline || !LoginController.IsLoggedIn)
					{
                        Hashtable notConnectedData = new Hashtable();
                        notConnectedData[Popup.PopupCreateTitleKey] = Casino.Localization.LocalizationService.Get("notConnectedTitleLabelPokerKey");
                        notConnectedData[Popup.PopupCreateMessageOption] = Casino.Localization.LocalizationService.Get("notConnectedMessageLabelPokerKey");
                        notConnectedData[Popup.PopupCreateCloseButtonOption] = false;
						notConnectedData[Popup.PopupCreateLeftButtonOption] = true;
						PopupFactory.Instance.CreateErrorPopup(notConnectedData);
						return;
					}

					this.CreateZTrackCall(ZtrackGenusClick);

					PopupFactory.Instance.CreatePopup(SocialHubPrefabName, delegate(GameObject popup)
						             { OnPopupCreated(popup); });
				}
				else
				{
					if(this.activeFriendList != null)
					{
						return;
					}

					// The friend search starts before the list popup exists.
					FriendPresenceFeature.Instance.SearchForInGameFriends();

					PopupFactory.Instance.CreatePopup(FriendListPrefabName, 
					                            delegate(GameObject popup) { this.activeFriendList = popup; });
					this.CreateZTrackCall(ZtrackGenusClick);
				}
			}
		}
		
		private void OnZoomResponse(ZoomDataTransferObject zoomData)
		{
		}
		
		/// <summary>
		/// Resets both the tournament badge and the private chat badge to 0.
		/// </summary>
		private void HandleDisplayedBadgeCountRefresh()
		{
			RefreshDisplayedBadgeCount(0, TournamentActiveConfigFeature.FeatureLeverKey);
			RefreshDisplayedBadgeCount(0, PrivateChatFeatureLever);
		}

		/// <summary>
		/// When no badge feature instance exists, no badge is updated.
		/// </summary>
		private void RefreshDisplayedBadgeCount(int count, string badgeKey)
		{
			var instance = PresenceBadgeRefreshFeature.GetFeatureInstance();
			if (instance != null)
			{
				instance.UpdateBadgeValue(badgeKey, count.ToString());
			}
		}

		/// <summary>
		/// The family defaults to lobby, or to table when the game state is a public table type.
		/// The event logged is a social click with that family.
		/// </summary>
		private void CreateZTrackCall(string genus, string family = null)
		{
			if (family == null)
			{
				family = ZtrackPhylumLobby;

				if(GameState.getInstance().IsPublicTableType)
				{
					family = ZtrackPhylumTable;
				}
			}

			ZTrackCall ztrack = new ZTrackCall();
			ztrack.counter = Analytics.GTFN.Social.ToString().ToLower(); // Genus, Taxon, Family, Name
			ztrack.kingdom = Analytics.Kingdom.Live;
			ztrack.phylum = Analytics.Phylum.Social;
			ztrack.genus = Analytics.Genus.Click.ToString().ToLower();
			ztrack.family = family;
			ztrack.order = Analytics.Order.Engagement;
			ZTracking.GameLogger.LogZTrackCall(ztrack);
		}

		/// <summary>
		/// Returns at once when online and logged in. Otherwise the not-connected popup is shown
		/// over the hub, which covers a connection lost between the press and the hub's creation.
		/// </summary>
		private void OnPopupCreated(GameObject friendPopup)
		{
			if(!CasinoApp.Instance.IsOffline && LoginController.IsLoggedIn)
			{
				return;
			}

            Hashtable notConnectedData = new Hashtable();
            notConnectedData[Popup.PopupCreateTitleKey] = Casino.Localization.LocalizationService.Get("notConnectedTitleLabelPokerKey");
            notConnectedData[Popup.PopupCreateMessageOption] = Casino.Localization.LocalizationService.Get("notConnectedMessageLabelPokerKey");
            notConnectedData[Popup.PopupCreateCloseButtonOption] = false;
			notConnectedData[Popup.PopupCreateLeftButtonOption] = true;
			// This call will show 'not connected' popup  
			// on top of social hub, if it is offline. 
			PopupFactory.Instance.CreateErrorPopup(notConnectedData); 
		}
	}
}
