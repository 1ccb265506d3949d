/*
 * Loads a player's profile and shows it in a popup. ShowProfileForSelf always sends the
 * getUserProfile Ajax action directly. ShowProfileForUser goes through a BasicDataCache keyed by
 * zid, and on a miss the cache calls GetDataFromEndpoint, which sends that same action. Both paths
 * end in OnProfileRequestComplete, which copies the data into the public properties and calls
 * CreatePopup. CreatePopup opens a full-screen popup for the player's own profile and a side popup
 * for anyone else's. The alreadyDisplayingProfile flag keeps a second popup from opening until the
 * first one's dismissed event clears it. A DirtyZidCacheEvent listener, added in Init, drops stale
 * zids from the cache.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Wellezo.Casino;
using Wellezo.Casino.Auth;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.FriendManagement;
using Wellezo.Casino.Network;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Platform.DataStore;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Player;
using Wellezo.Core.Util;


namespace Wellezo.Poker.Unity.Profile
{
    /// <summary>
    /// UserProfile
    /// </summary>
    [CasinoFeature("UserProfile", 0u)]
    public class UserProfile : InstantFeature
    {
        public const string Name = "UserProfile";
        /// <summary>
        /// Log channel for the warnings written when a profile request fails.
        /// </summary>
        public const string Channel = "UserProfile";

        public const uint DefaultNextLevel = 0;

        public const string NameKey =               "name";
        public const string ZidKey =                "zid";
        public const string UidKey =                "uid";
        public const string SnidKey =               "snid";
        
        public const string XpLevelKey =            "xpLevel";
        public const string XpTitleKey =            "xpTitle";
        public const string LevelNumberColonLevelNameKey = "levelNumberAndLevelName";
        public const string XpToNextLevelKey =      "xpToNextLevel";
        public const string LevelForNextTitleKey =  "levelForNextTitle";
        public const string ChipRewardForNextLevel = "chipRewardForNextLevel";

        public const string BuddyCountKey =         "buddies";

        public const string StatsKey =              "stats";
        public const string CompareStatsKey =       "stats2";
        public const string HandsPlayedKey =        "hands_played";
        public const string HandsWonKey =           "hands_won";
        public const string BestHandKey =           "best_hand";
        public const string BestHandNameKey =       "bestHandName";
        public const string BestHandCardsKey =      "bestHandCards";
        public const string BiggestPotWonKey =      "biggest_pot";

        // SFS request data key for UserProfile requests.
        public const string DataKey =               "userProfile";

        /// <summary>
        /// Read into pictureUrl; the large picture's key, LargeProfilePicUrlKey, is separate.
        /// </summary>
        public const string PicUrlKey =             "profile_pic";
        public const string ProfileTypeKey =        "profileType";
        public const string ProfileTypeSelfKey =    "profileTypeSelf";
        public const string ProfileTypeOtherKey =   "profileTypeOther";
        public const string ProfileTypeBuddyKey =   "profileTypeBuddy";
        public const string ProfileTypePendingBuddyKey = "profileTypePendingBuddy";
        public const string ProfileTypeOpponentKey = "profileTypeOpponent";
        public const string IsAtTableKey =          "atTable";
        public const string IsBuddyRemovableKey =   "isBuddyRemovable";

        // Localization keys
        private const string XpToNextLevelLocKey = "playerProfile.xpToNextLevel";
        private const string LevelNumberColonLevelNameLocKey = "playerProfile.levelNumberAndLevelName";

        private const string ShowStatsPopupDestination = "ShowStatsComparison";
        private const string CompareStatsPopupName = "CompareStatsPopup";
        /// <summary>
        /// Prefab names handed to PopupFactory by CreatePopup, the first for ProfileType.Self and
        /// the second for every other type.
        /// </summary>
        private const string FullScreenProfilePopupName = "ProfilePopup";
        private const string HalfScreenProfilePopupName = "SideProfilePopup";

        private const string LargeProfilePicUrlKey = "profile_pic_large";

        // The Ajax action that answers a user's profile under DataKey.
        private const string ProfileAction = "getUserProfile";

        /// <summary>
        /// Delegate for a callback being invoked by the profile cache.
        /// </summary>
        private delegate void CacheRequestCallback(CheckableDictionary data);
        
        // The different types of profile showings the user might do
        public enum ProfileType
        {
            /// <summary>
            /// ShowProfileForSelf sets Self, and ShowProfileForUser sets Self or Opponent, so those
            /// are the only values assigned here. CreatePopup treats every value except Self as
            /// another player's profile.
            /// </summary>
            Self,
            SnFriend,
            Buddy,
            Rival,
            Opponent,
            PendingBuddy
        }

        // The index for the best hand
        private const int BestHandNameIndex = 0;
        private const int BestHandCardsIndex = 1;

        private PlayMakerFSM profilePopupFsm;
        private FriendListFeature friendList;

        private bool useNewProfile = false;

        /// <summary>
        /// Created on first use in GetFromDataStore, keyed by zid strings, and emptied per zid by
        /// InvalidateCacheForZid.
        /// </summary>
        private BasicDataCache userDataCache = null;

        /// <summary>
        /// Holds the callback of the latest cache request only; it is cleared once the callback is
        /// delivered, so each request answers at most once.
        /// </summary>
        private CacheRequestCallback inflightCacheRequestCallback = null;

        /// <summary>
        /// Answers for any other zid are ignored, so when two profiles are asked for in turn, only
        /// the second one can open a popup.
        /// </summary>
        private string zidOfCurrentInflightRequest = string.Empty;
        /// <summary>
        /// Holds the cache's handler for the one endpoint request in flight; a newer
        /// GetDataFromEndpoint call overwrites it.
        /// </summary>
        private BasicDataCache.DataRetreivalHandler inflightDataStoreRequest = null;

        /// <summary>
        /// The last profile loaded. It is broadcast to the popup, and the side popup's buddy
        /// buttons read their zid from it.
        /// </summary>
        private CheckableDictionary currentProfileData = null;
        private CheckableDictionary currentCompareData = null;

        private bool isBuddyRequestFinished = true;
        /// <summary>
        /// Set in OnPopupCreated and cleared when the popup is dismissed.
        /// </summary>
        private Popup currentPopup = null;
        /// <summary>
        /// False from sending a profile request until its success or failure handler runs, on both
        /// the self path and the cache path.
        /// </summary>
        private bool isAjaxRequestFinished = true;

        /// <summary>
        /// True from CreatePopup until ProfilePopupDismissed, so at most one profile popup is open
        /// at a time.
        /// </summary>
        private bool alreadyDisplayingProfile = false;

        /// <summary>
        /// sn and uid are set only by ShowProfileForUser and go to the side popup's like and buddy
        /// buttons; ShowProfileForSelf leaves them as they were.
        /// </summary>
        public Snid sn             { get; private set; }
        public Uid uid             { get; private set; }
        public int avatarId        { get; private set; }
        /// <summary>
        /// Replaced with each loaded profile in OnProfileRequestComplete, together with the picture
        /// URLs, xpLevel, xpTitle, levelForNextTitle, chipRewardForNextLevel and buddyCount.
        /// </summary>
        public string playerName   { get; private set; }
        public string pictureUrl      { get; private set; }
        public string largePictureUrl { get; private set; }
        public string totalChips   { get; private set; }
        public uint xpLevel        { get; private set; }
        public long xp             { get; private set; }
        public long xpLevelEnd     { get; private set; }
        public string xpTitle      { get; private set; }
        public uint levelForNextTitle { get; private set; }
        public long chipRewardForNextLevel { get; private set; }
        public uint buddyCount     { get; private set; }

        /// <summary>
        /// Read from the nested stats dictionary of the profile, not from its top level.
        /// </summary>
        public ulong handsPlayed     { get; private set; }
        public ulong handsWon        { get; private set; }

        public ulong biggestPotWon   { get; private set; }

        // Results
        public string bestHandName { get; private set; }
        public List<Card> bestHandCards { get; private set; }

        /// <summary>
        /// Set before each request and read by CreatePopup to choose the popup.
        /// </summary>
        public ProfileType profileType { get; private set; }
        public bool isBuddyRemovable { get; private set; }

        /// <summary>
        /// Listens for profiles gone out of date (a like or buddy button's request) to drop them from the cache.
        /// </summary>
        protected override void Init()
        {
            // Added here and removed in Dispose; both calls must name the same handler type and
            // method for the removal to match.
            Service.Get<EventDispatcher>().AddListener<Action<DirtyZidCacheEvent>>(this.OnDirtyZidCache);
            base.Init();
        }

        private void OnDirtyZidCache(DirtyZidCacheEvent dirtyZidEvent)
        {
            // The next ShowProfileForUser for this zid misses the cache and fetches the profile
            // again.
            this.InvalidateCacheForZid(dirtyZidEvent.zid);
        }

        #region Feature Lifecycle (Shutdown)

        /// <summary>
        /// Dispose this feature
        /// </summary>
        protected override void Dispose(bool disposed)
        {
            // Undoes the listener added in Init.
            Service.Get<EventDispatcher>().RemoveListener<Action<DirtyZidCacheEvent>>(this.OnDirtyZidCache);
        }

        #endregion

        #region Public Methods       
        /// <summary>
        /// Starts the request for the user profile for the current player.
        /// </summary>
        public void ShowProfileForSelf()
        {
            // Set before the request, so that CreatePopup opens the full-screen popup when the
            // response arrives.
            this.profileType = ProfileType.Self;
            // Uses the signed-in user's zid and bypasses the cache, so the player's own profile is
            // fetched fresh each time.
            Dictionary<string, object> parameters = new Dictionary<string, object> { { ZidKey, CasinoApp.Instance.user.userData.zid } };
            this.isAjaxRequestFinished = false;
            new AjaxActionRequest(ProfileAction, parameters).Send(null, this.HandleSuccessfulUserProfileRequest, this.HandleFailedUserProfileRequest);
        }

        private void HandleFailedUserProfileRequest(AjaxResponse response)
        {
            this.isAjaxRequestFinished = true;
            // A failed request only logs its response code; no popup opens and
            // alreadyDisplayingProfile is not touched.
            Log.Warning(Channel, "The user's profile did not load: {0}", response.code);
        }

        private void HandleSuccessfulUserProfileRequest(AjaxResponse response)
        {
            this.isAjaxRequestFinished = true;
            // The profile sits under DataKey in the response; OnProfileRequestComplete drops a
            // null result.
            this.OnProfileRequestComplete(response.responseData.CreateCheckableDictionaryForKey(DataKey));
        }
       
        /// <summary>
        /// Load the profile for another user
        /// </summary>
        public void ShowProfileForUser(Snid snid, Uid uid, PlayerData player)
        {
            this.sn = snid;
            this.uid = uid;
            // Opening the player's own chiclet still yields ProfileType.Self and the full-screen
            // popup, but here the data comes through the cache.
            bool isSelf = player.zid == CasinoApp.Instance.user.userData.zid;
            this.profileType = isSelf ? ProfileType.Self : ProfileType.Opponent;
            // Keyed by the player's zid; the cached entry answers at once, and a miss sends the
            // Ajax action.
            this.GetFromDataStore(player.zid, this.OnProfileRequestComplete);
        }
        #endregion

        #region Private Methods

        private void PopulateFullscreenProfilePopup(GameObject popup)
        {
            // Must run first, because currentPopup is set there and is used by the Broadcast
            // below.
            this.OnPopupCreated(popup);
            // The popup reads its values from this feature's properties, which
            // OnProfileRequestComplete has filled.
            popup.GetComponentInChildren<Wellezo.Poker.UI.Profile.ProfilePopup>().InitFromUserProfile(this);
            this.currentPopup.Broadcast(this.currentProfileData);
        }

        /// <summary>
        /// Hands the side popup's like and buddy buttons their player, then the profile's data to the popup's data-bound views.
        /// </summary>
        private void PopulateHalfScreenProfilePopup(GameObject popup)
        {
            this.OnPopupCreated(popup);
            // Passing true includes inactive children, so buttons in hidden parts of the popup
            // also get their player.
            foreach (LikeButton likeButton in popup.GetComponentsInChildren<LikeButton>(true))
            {
                likeButton.uid = this.uid;
                likeButton.snid = this.sn;
            }
            foreach (BuddyButton buddyButton in popup.GetComponentsInChildren<BuddyButton>(true))
            {
                // The zid comes from the raw profile data, since no property holds it.
                buddyButton.zid = this.currentProfileData.GetValueOrDefault<string>(ZidKey);
                buddyButton.playerName = this.playerName;
                buddyButton.snid = this.sn;
                buddyButton.uid = this.uid;
            }
            this.currentPopup.Broadcast(this.currentProfileData);
        }

        private void OnPopupCreated(GameObject popup)
        {
            // The dismissed handler clears the popup and the display flag, which allows the next
            // profile to open.
            this.currentPopup = popup.GetComponentInChildren<Popup>();
            this.currentPopup.dismissed += this.ProfilePopupDismissed;
        }

        private void SetTypeForProfilePopupFsm()
        {
        }

        private void BuddyRequestFeatureLoaded(Feature genericFeature, string name, bool successful)
        {
        }

        /// <summary>
        /// The player's own profile opens full screen (ProfilePopup, which holds the name and avatar settings); another
        /// player's opens at the side (SideProfilePopup, whose like and buddy buttons act on that player).
        /// </summary>
        private void CreatePopup()
        {
            // A profile that arrives while a popup is open is dropped here. By then the properties
            // and currentProfileData already hold the newer profile, while the open popup keeps
            // what it was given.
            if (this.alreadyDisplayingProfile)
            {
                return;
            }
            // Set before the asynchronous CreatePopup call, so a profile that arrives before the
            // popup is built is dropped as well.
            this.SetAlreadyDisplayingProfile(true);
            if (this.profileType == ProfileType.Self)
            {
                PopupFactory.Instance.CreatePopup(FullScreenProfilePopupName, this.PopulateFullscreenProfilePopup);
            }
            else
            {
                PopupFactory.Instance.CreatePopup(HalfScreenProfilePopupName, this.PopulateHalfScreenProfilePopup);
            }
        }
               
        private void CreateStatsCompareDestinationHandler(string destination, object data)
        {
        }

        private void StatsCompareRequestComplete(CheckableDictionary data)
        {            
        }

        private void CreateStatsPopup()
        {
        }

        private void PopulateStatsPopup(GameObject popup)
        {            
        }

        public void InvalidateCacheForZid(string zidString)
        {
            // Before the first ShowProfileForUser there is no cache, and nothing is removed.
            if (this.userDataCache != null)
            {
                this.userDataCache.RemoveStoredData(zidString);
            }
        }

        private void OnProfileRequestComplete(CheckableDictionary data)
        {
            // Null data opens no popup and leaves the previous properties as they were.
            if (data == null)
            {
                return;
            }
            this.currentProfileData = data;
            this.playerName = data.GetValueOrDefault<string>(NameKey);
            this.pictureUrl = data.GetValueOrDefault<string>(PicUrlKey);
            this.largePictureUrl = data.GetValueOrDefault<string>(LargeProfilePicUrlKey);
            this.xpLevel = data.GetValueOrDefault<uint>(XpLevelKey);
            this.xpTitle = data.GetValueOrDefault<string>(XpTitleKey);
            this.levelForNextTitle = data.GetValueOrDefault<uint>(LevelForNextTitleKey);
            this.chipRewardForNextLevel = data.GetValueOrDefault<long>(ChipRewardForNextLevel);
            this.buddyCount = data.GetValueOrDefault<uint>(BuddyCountKey);
            // A missing stats entry becomes an empty dictionary, so the reads below go through one
            // path.
            CheckableDictionary stats = data.GetValueOrDefault<CheckableDictionary>(StatsKey) ?? new CheckableDictionary();
            this.handsPlayed = stats.GetValueOrDefault<ulong>(HandsPlayedKey);
            this.handsWon = stats.GetValueOrDefault<ulong>(HandsWonKey);
            this.biggestPotWon = stats.GetValueOrDefault<ulong>(BiggestPotWonKey);
            CheckableList bestHand = stats.GetValueOrDefault<CheckableList>(BestHandKey);
            // The best hand's name is the list's first element turned to a string; an absent or
            // empty list gives null.
            this.bestHandName = bestHand != null && bestHand.Count > BestHandNameIndex ? System.Convert.ToString(bestHand[BestHandNameIndex]) : null;
            // Runs last, because the populate methods read the properties set above.
            this.CreatePopup();
        }

        private void GetFromDataStore(string zidString, CacheRequestCallback callback)
        {
            // Built once, and the uncached handler is attached only at that point, so endpoint
            // requests are not doubled.
            if (this.userDataCache == null)
            {
                this.userDataCache = new BasicDataCache();
                this.userDataCache.UncachedRequestHandler += this.GetDataFromEndpoint;
            }
            // Only one request is tracked, so a newer call replaces both the callback and the zid.
            this.inflightCacheRequestCallback = callback;
            this.zidOfCurrentInflightRequest = zidString;
            this.userDataCache.RequestAsync(zidString, this.OnDataRetrievedFromDataStore);
        }

        private void OnDataRetrievedFromDataStore(string zidString, object data)
        {
            // Ignores answers for a zid other than the last one requested, and repeated answers
            // after the callback has been used.
            if (zidString != this.zidOfCurrentInflightRequest || this.inflightCacheRequestCallback == null)
            {
                return;
            }
            // The field is cleared before the callback is invoked, so the callback can start a new
            // request without having its own callback wiped afterwards.
            CacheRequestCallback callback = this.inflightCacheRequestCallback;
            this.inflightCacheRequestCallback = null;
            // Data that is not a CheckableDictionary becomes null, which OnProfileRequestComplete
            // ignores.
            callback(data as CheckableDictionary);
        }

        private void GetDataFromEndpoint(string zidString, BasicDataCache.DataRetreivalHandler callback)
        {
            this.inflightDataStoreRequest = callback;
            this.isAjaxRequestFinished = false;
            // The same Ajax action as ShowProfileForSelf, for whichever zid the cache missed.
            new AjaxActionRequest(ProfileAction, new Dictionary<string, object> { { ZidKey, zidString } }).Send(null, this.HandleSuccessfulEndpointResponse, this.HandleFailedEndpointResponse);
        }

        private void HandleSuccessfulEndpointResponse(AjaxResponse response)
        {
            this.isAjaxRequestFinished = true;
            // As on the self path, the profile is read from under DataKey in the response.
            CheckableDictionary data = response.responseData.CreateCheckableDictionaryForKey(DataKey);
            BasicDataCache.DataRetreivalHandler handler = this.inflightDataStoreRequest;
            this.inflightDataStoreRequest = null;
            // With no profile in the response, the handler is cleared but not called.
            if (handler != null && data != null)
            {
                // The zid is taken from the response, not from the request.
                // OnDataRetrievedFromDataStore then drops it unless it equals the zid last
                // requested.
                handler(data.GetValueOrDefault<string>(ZidKey), data);
            }
        }

        private void HandleFailedEndpointResponse(AjaxResponse response)
        {
            this.isAjaxRequestFinished = true;
            // The stored handler is dropped without being called, so no popup opens.
            this.inflightDataStoreRequest = null;
            Log.Warning(Channel, "A profile did not load: {0}", response.code);
        }
        #endregion

        #region User Profile Image Methods
        private void RegisterForUserProfilePictureChanged()
        {
        }

        private void UnregisterForUserProfilePictureChanged()
        {
        } 

        private void HandleProfilePictureChanged(UserData userData, string propertyName, string oldValue, string newValue)
        {
        }

        private void HandleScreenChange(string fromScreen, string toScreen)
        {
        }
        #endregion

        public void SetAlreadyDisplayingProfile(bool alreadyDisplaying)
        {
            this.alreadyDisplayingProfile = alreadyDisplaying;
        }

        /// <summary>
        /// Lets CreatePopup open the next profile.
        /// </summary>
        public void ProfilePopupDismissed(Popup sender, PopupDismissedEventArgs e)
        {
            this.currentPopup = null;
            this.SetAlreadyDisplayingProfile(false);
        }
    }
}
