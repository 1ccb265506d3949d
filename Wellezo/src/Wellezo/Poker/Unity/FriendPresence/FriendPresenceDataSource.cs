/*
 * Data source for the friend presence list. Start, guarded so it runs only once, creates the
 * friend presence feature. When that loads, this source subscribes to the feature's responses,
 * requests the friend list feature, marks itself initialized and requests private chat to follow
 * conversation changes. A presence response and a change in unread conversations both wait for the
 * presence feature to report Initialized, then pass it to OnZoomActionsFeature. The Set helpers
 * write display values into a row dictionary.
 */
using System.Collections.Generic;
using Wellezo.Poker.Features.FriendPresence;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.FriendManagement;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Zoom;
using Wellezo.Casino.PrivateChat;
using ZoomActionsFeature = Wellezo.Poker.Features.FriendPresence.FriendPresenceFeature;
using Wellezo.Casino;



namespace Wellezo.Poker.Unity.FriendPresence
{
	/// <summary>
	/// Friends which are playing poker but are not currently playing at my table.
	/// </summary>
	public partial class FriendPresenceDataSource : DynamicPropertyDataSource
	{
		/// <summary>
		/// Row keys that FriendPresenceCellController and JoinFriendCellController read back.
		/// </summary>
		public const string ZidKey = "zid";
		public const string SnUidKey = "SnUid";
		public const string ImageUrlKey = "imageUrl";
		public const string NameKey = "name";
		public const string FriendObjectKey = "friendObject";
		public const string FullNameKey = "fullName";
		public const string IsOnlineKey = "isOnline";
		public const string LastLoginUnixTimeKey = "lastLoginUnixTime";
		public const string LastNameKey = "lastName";
		public const string TableStakesKey = "tableStakes"; 
		public const string TableStateKey = "TableStateKey";
		public const string UnreadMessageCountKey = "unreadMessageCount";
		public const string UserLocationKey = "userLocation";
		public const string ZTrackPhylumKey = "ztrackPhylum";
		public const string ZTrackClassKey = "ztrackClass";

		/// <summary>
		/// Values stored under TableStateKey; SetPlayerOffline writes TableStateOffline, which is
		/// 4.
		/// </summary>
		public const int TableStateInLobby = 0;
		public const int TableStateAtMyTable = 1;
		public const int TableStateAtDifferentTable = 2;
		public const int TableStateInTournament = 3;
		public const int TableStateOffline = 4;

		// State names
		public const string PlayerStatusOffline = "Offline";
		public const string PlayerStatusTournament = "Tournament";
		
		/// <summary>
		/// Lever names set in the inspector.
		/// </summary>
		public string socialHubFeatureLever;
		public string privateChatFeatureLever;

		public string zTrackPhylum;
		public string zTrackClass;

		/// <summary>
		/// Set once the presence feature loads, so a later Start does nothing.
		/// </summary>
		private bool isInitialized = false;

		private List<CheckableDictionary> pokerFriends;
		
		public const string PlayerStatusTable = "Table";
		public const string PlayerStatusLobby = "Lobby";
		public const string HasUnreadMessages = "hasUnreadMessages";
		public const string ShowJoinButtonKey = "showJoinButton";
		public const string CanPrivateChatKey = "canPrivateChat";
		public const string PlayerStatusKey = "playerStatus";
		private const string TableStakesLocKey = "friendlist.cell.tableStakes";
		private const string OfflineLocKey = "friendlist.cell.offline";
		private const string LobbyLocKey = "friendlist.cell.lobby";
		private const string TournamentLocKey = "friendlist.cell.tournament";
		private const string SameRoomLocKey = "friendlist.cell.sameRoom";

		void Start() 
		{			
			if(isInitialized) 
			{
				return;
			}

			FriendPresenceFeature.Create(OnFriendPresenceFeatureLoaded);
		}

		private void OnDestroy()
		{
			if(CasinoApp.Instance != null)
			{
				// Both features are looked up by string name to detach the handlers added in the
				// load callbacks.
				FriendPresenceFeature fpFeature = CasinoApp.Instance.features.GetFeature<FriendPresenceFeature>("FriendPresenceFeature");
				if(fpFeature != null)
				{
					fpFeature.onZoomResponseReceived -= OnZoomResponseReceived;
				}
				PrivateChatFeature pcFeature = CasinoApp.Instance.features.GetFeature<PrivateChatFeature>("PrivateChatFeature");
				if(pcFeature != null)
				{
					pcFeature.ConversationsChanged -= OnPrivateChatMessageCountsChanged;
				}
			}
		}

		/// <summary>
		/// Defers entirely to the base class.
		/// </summary>
		protected override void RefreshItems(DynamicTableDataProcessor[] dataProcessors)
		{
			base.RefreshItems(dataProcessors);
		}

		private void OnFriendPresenceFeatureLoaded(Feature genericFeature, string name, bool successful)
		{
			FriendPresenceFeature fpFeature = genericFeature as FriendPresenceFeature;
			
			fpFeature.onZoomResponseReceived += OnZoomResponseReceived;

				FriendListFeature.GetSafe (this.OnFriendListFeature);
		
			this.isInitialized = true;

			CasinoApp.Instance.features.GetFeatureSafe<PrivateChatFeature>(OnPrivateChatLoaded, PrivateChatFeature.PrivateChatShouldLoadDelegates);
		}
		
		private void OnPrivateChatLoaded(Feature genericFeature, string name, bool successful)
		{
			PrivateChatFeature privateChatFeature = genericFeature as PrivateChatFeature;
			privateChatFeature.ConversationsChanged += OnPrivateChatMessageCountsChanged;
		}
		
		private void OnPrivateChatMessageCountsChanged(IDictionary<long, int> conversations)
		{
			// ZoomActionsFeature is an alias for FriendPresenceFeature, and the predicate delays
			// the callback until the feature reports Initialized.
			CasinoApp.Instance.features.GetFeatureSafe<ZoomActionsFeature>(OnZoomActionsFeature, x => x.Initialized);
		}
		
		private void OnZoomResponseReceived(ZoomDataTransferObject zoomData)
		{
			CasinoApp.Instance.features.GetFeatureSafe<ZoomActionsFeature>(OnZoomActionsFeature, x => x.Initialized);
		}

		private void SetPlayerOffline(Dictionary<string, object> dict)
		{
			dict[TableStateKey] = TableStateOffline;
		}

		private void SetUserLocationLabel(Dictionary<string, object> dict, string text)
		{
			dict[UserLocationKey] = text;
		}

		/// <summary>
		/// Null or empty stakes leave an empty label; any other text is formatted into the
		/// localized stakes string.
		/// </summary>
		private void SetTableStakesLabel(Dictionary<string, object> dict, string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				dict[TableStakesKey] = string.Empty;
			}
			else
			{
				dict[TableStakesKey] = string.Format(Wellezo.Casino.Localization.LocalizationService.Get(TableStakesLocKey), text);
			}
		}
	}
}
