/*
 * Friend presence popup. It closes itself on any game event from the poker table feature, clears
 * the friend presence badge timestamp once the presence feature loads, and logs a close event when
 * the user closes it. OnDestroy detaches the game event handler.
 */
using Wellezo.Casino.Unity.UI.Popups;
using UnityEngine;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.FriendManagement;
using Wellezo.Casino;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Unity;
using Unity.ZTools.Analytics;
using Wellezo.Casino.Zoom;
using Wellezo.Poker.Features.Preferences;
using Wellezo.Poker.Features.FriendPresence;
using Wellezo.Poker.Table;

namespace Wellezo.Poker.Unity.FriendPresence
{
	/// <summary>
	/// The controller for the FriendPresence popup. It subscribes to the FriendPresence feature for messages.
	/// </summary>
	public class FriendPresencePopupController : Popup
	{
		// ZTrack constants
		private const string ZtrackCounterSocial = "social";
		private const string ZtrackKingdomFriendList = "friend_list";
		private const string ZtrackGenusClose = "close";
		private const string ZtrackPhylumTable = "table";
		private const string ZtrackPhylumLobby = "lobby";
		private const int MinNumberOfFriends = 1;

		public UILabel noFriendsLabel;

		public override void Start()
		{
			base.Start();
			CasinoApp.Instance.features.GetFeatureSafe<PokerTableFeature>(PokerTableFeatureLoaded);
			FriendPresenceFeature.Create(FriendPresenceFeatureInitialized);
		}

		/// <summary>
		/// Subscribing here means the popup is closed by table activity.
		/// </summary>
		private void PokerTableFeatureLoaded(Feature feature, string name, bool successful)
		{
			PokerTableFeature pokerTableFeature = feature as PokerTableFeature;
			pokerTableFeature.GameEvent += OnGameEvent;
		}
		
		/// <summary>
		/// Every game event dismisses the popup, whatever its name.
		/// </summary>
		private void OnGameEvent(string name, CheckableDictionary data)
		{
			Dismiss();
		}

		/// <summary>
		/// CasinoApp may already be gone during teardown. The table feature is looked up by its
		/// string name.
		/// </summary>
		public override void OnDestroy()
		{
			if(CasinoApp.Instance != null)
			{
				var pokerTableFeature = CasinoApp.Instance.features.GetFeature<PokerTableFeature>("PokerTableFeature");

				if(pokerTableFeature != null)
				{
					pokerTableFeature.GameEvent -= OnGameEvent;
				}
			}
		}

		/// <summary>
		/// Setting the badge timestamp to 0 (with the third argument true) clears the presence
		/// badge. The friend list feature is requested with a callback that ignores the result.
		/// </summary>
		private void FriendPresenceFeatureInitialized(Feature genericFeature, string name, bool successful)
		{
			Preferences generalPreferences = Wellezo.Poker.Features.Preferences.PreferencesManager.GetPreference(PreferencesConstants.GeneralPreferenceSetKey);
			generalPreferences.Set(PreferencesConstants.FriendPresenceBadgeTimestampKey, 0L, true);
			FriendListFeature.GetSafe((feature, name2, successful2) => 	{ });
		}
		
		/// <summary>
		/// The popup is dismissed before the close event is logged.
		/// </summary>
		public void OnClose()
		{
			this.Dismiss();
			CreateZTrackCall();
		}

		/// <summary>
		/// The family is lobby, or table at a public table. The event is a FriendList close with
		/// Transaction order.
		/// </summary>
		private void CreateZTrackCall()
		{
			string family = ZtrackPhylumLobby;

			if(GameState.getInstance().IsPublicTableType)
			{
				family = ZtrackPhylumTable;
			}

			ZTrackCall ztrack = new ZTrackCall();
			ztrack.counter = Analytics.GTFN.Social.ToString().ToLower();
			ztrack.kingdom = Analytics.Kingdom.Live;
			ztrack.phylum = Analytics.Phylum.FriendList;
			ztrack.genus = Analytics.Genus.Close.ToString().ToLower();
			ztrack.family = family;
			ztrack.order = Analytics.Order.Transaction;
			ZTracking.GameLogger.LogZTrackCall(ztrack);
		}
	}
}
