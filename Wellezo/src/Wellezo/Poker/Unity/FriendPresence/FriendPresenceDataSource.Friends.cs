using System.Collections.Generic;
using Wellezo.Casino;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.FriendManagement;
using Wellezo.Casino.PrivateChat;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Zoom;
using Wellezo.Poker.Features.FriendPresence;
using LocalizationService = Wellezo.Casino.Localization.LocalizationService;

namespace Wellezo.Poker.Unity.FriendPresence
{
	/// <summary>
	/// The rows: one a poker friend, in the presence feature's order (online first), with where the friend is and the
	/// unread private chat messages from the friend.
	/// </summary>
	public partial class FriendPresenceDataSource
	{
		private void OnFriendListFeature(Feature feature, string name, bool successful)
		{
			CasinoApp.Instance.features.GetFeatureSafe<FriendPresenceFeature>(OnZoomActionsFeature, x => x.Initialized);
		}

		private void OnZoomActionsFeature(Feature feature, string name, bool successful)
		{
			FriendPresenceFeature presence = feature as FriendPresenceFeature;
			if (!successful || presence == null || this == null)
			{
				return;
			}
			PrivateChatFeature privateChat = CasinoApp.Instance.features.GetFeature<PrivateChatFeature>(PrivateChatFeature.Feature);
			this.pokerFriends = new List<CheckableDictionary>();
			foreach (FriendContainer friend in presence.friends.ToArray())
			{
				this.pokerFriends.Add(new CheckableDictionary(this.Row(friend, privateChat)));
			}
			this.items = this.pokerFriends;
			this.NotifyShouldRefresh(true);
		}

		private Dictionary<string, object> Row(FriendContainer friend, PrivateChatFeature privateChat)
		{
			ZoomDataTransferObject zoom = friend.zoomFriendData;
			BaseFriendListData data = friend.baseFriendData;
			Dictionary<string, object> dict = new Dictionary<string, object>();
			dict[ZidKey] = friend.zid.stringValue;
			dict[SnUidKey] = zoom != null ? zoom.snUid : friend.zid.stringValue;
			dict[NameKey] = data != null ? data.firstName : string.Empty;
			dict[LastNameKey] = data != null ? data.lastName : string.Empty;
			dict[FullNameKey] = data != null ? (data.firstName + " " + data.lastName).Trim() : string.Empty;
			dict[ImageUrlKey] = data != null ? data.profilePictureUrl : string.Empty;
			dict[FriendObjectKey] = friend;
			dict[CanPrivateChatKey] = friend.pokerFriendData != null && friend.pokerFriendData.canPrivateChat;
			dict[ZTrackPhylumKey] = this.zTrackPhylum;
			dict[ZTrackClassKey] = this.zTrackClass;
			bool online = zoom != null && zoom.isOnline;
			bool atTable = online && zoom.roomId > FriendPresenceFeature.MaxLobbyRoomId;
			dict[IsOnlineKey] = online;
			dict[ShowJoinButtonKey] = atTable;
			if (!online)
			{
				this.SetPlayerOffline(dict);
				dict[PlayerStatusKey] = PlayerStatusOffline;
				this.SetUserLocationLabel(dict, LocalizationService.Get(OfflineLocKey));
			}
			else if (atTable)
			{
				dict[TableStateKey] = TableStateAtDifferentTable;
				dict[PlayerStatusKey] = PlayerStatusTable;
				this.SetUserLocationLabel(dict, zoom.roomDescription);
			}
			else
			{
				dict[TableStateKey] = TableStateInLobby;
				dict[PlayerStatusKey] = PlayerStatusLobby;
				this.SetUserLocationLabel(dict, LocalizationService.Get(LobbyLocKey));
			}
			this.SetTableStakesLabel(dict, atTable ? zoom.roomStakes : null);
			long zid;
			int unread = privateChat != null && long.TryParse(friend.zid.stringValue, out zid) ? privateChat.UnreadCount(zid) : 0;
			dict[UnreadMessageCountKey] = unread;
			dict[HasUnreadMessages] = unread > 0;
			return dict;
		}
	}
}
