/*
 * Friend list feature. Each successful reply, whether fresh from the server or passed in through
 * LoadCachedResponse, is rebuilt into containers keyed by zid, a map from snid and uid strings to
 * zid, and a list of friends with poker data. A fresh reply is also saved as JSON in local storage
 * along with a first-save timestamp, and both keys are reset when the user logs out; the feature
 * then removes itself from the registry. Reply code 111 fills the permission-declined texts
 * instead.
 */
using System.Collections.Generic;

namespace Wellezo.Casino.FriendManagement
{
    using Wellezo.Casino.Auth;
    using Wellezo.Casino.Config;
    using Wellezo.Casino.FeatureFramework;
    using Wellezo.Casino.Network;
    using Wellezo.Casino.Platform;
    using Wellezo.Casino.Utility;
    using System.Globalization;
    using System;

    using Wellezo.Core.Util;

    [CasinoFeature(Name, (uint) Variant.Felt)]
    public partial class FriendListFeature : AjaxFeature
    {
        public const string Name = "FriendList";
        const string IsPokerInstalledKey = "6";
        const string ZidKey = "h";
        const string FriendDictionaryKey = "friends";
        /// <summary>
        /// Reply code for a declined permission; both LoadCachedResponse and HandleFailure check
        /// it.
        /// </summary>
        private const int PermissionDeclinedCode = 111;
        private const string PermissionDeclinedTitleKey = "title";
        private const string PermissionDeclinedBodyKey = "body";
        private const string PermissionDeclinedButtonKey = "button";

        /// <summary>
        /// HandlePermissionDenied sets it to true; nothing in this class sets it back.
        /// </summary>
        public bool permissionDenied = false;
        public string permissionDeclinedTitleText;
        public string permissionDeclinedBodyText;
        public string permissionDeclinedButtonText;
        private const string FriendCacheKeySuffix = "FriendCacheKey";
        private const string FriendCacheExpireTimeKeySuffix = "FriendCacheExpireTimeKey";
        /// <summary>
        /// Lever holding the threshold that UpdateFriendList compares with; its default is 15000.
        /// </summary>
        private const string ExpireDelayLeverKey = "feature.UnifiedClient.FriendCacheExpireTime";
        private long expireTime = 0; // The time in milliseconds.
        private Dictionary<string, FriendContainer> friendsByZid;
        /// <summary>
        /// Both snid and uid strings map to the friend's zid in this one dictionary.
        /// </summary>
        private Dictionary<string,string> snidUidToZidMap;
        private List<FriendContainer> pokerFriends;
        private string internalFriendCacheKey;
        private string internalFriendCacheExpireTimeKey;
        /// <summary>
        /// Delay will be (currentTimeStamp - stored timestamp)/1000.  If delay is bigger than buddyBannerGlobalTimeout, we use buddyBannerGlobalTimeout instead.
        /// </summary>
        private Dictionary<string, double> internalBuddyBannerTimeout;
        /// <summary>
        /// Global buddy banner expire time for known buddy sources with no delay stored in the server.  The current delay is global timestamp - now, default is 'feature.UnifiedClient.FriendCacheExpireTime'
        /// </summary>
        private double internalBuddyBannerGlobalTimeout;

        public FriendListFeature()
        {
        }

        public void LoadCachedResponse(AjaxResponse response)
        {
            // A cached failure with any code other than 111 leaves everything as it is.
            if (!response.success)
            {
                if (response.code == PermissionDeclinedCode)
                {
                    HandlePermissionDenied(response.responseData);
                }
            }
            else
            {
                InitFriendList(response);
            }
        }

        void HandlePermissionDenied(CheckableDictionary responseData)
        {
            permissionDenied = true;
            // The texts sit at data.text.title.val, data.text.body.val and data.text.button.val; a
            // missing val gives an empty string.
            var text = responseData.GetChecked<CheckableDictionary>("data", null).GetChecked<CheckableDictionary>("text", null);
            permissionDeclinedTitleText = text.GetChecked<CheckableDictionary>(PermissionDeclinedTitleKey, null).GetChecked<string>("val", string.Empty);
            permissionDeclinedBodyText = text.GetChecked<CheckableDictionary>(PermissionDeclinedBodyKey, null).GetChecked<string>("val", string.Empty);
            permissionDeclinedButtonText = text.GetChecked<CheckableDictionary>(PermissionDeclinedButtonKey, null).GetChecked<string>("val", string.Empty);
        }

        protected override void HandleSuccess(AjaxResponse response)
        {
            // InitFriendList reports success before the reply is cached.
            InitFriendList(response);
            CacheFriendListFeature(response);

            // Destroying the class because it is only use at login. Instead, we always use FriendListCache from now on.
            CasinoApp.Instance.features.ResetFeature(this.name);
        }

        protected override void HandleFailure(AjaxResponse response)
        {
            if(response.code == PermissionDeclinedCode)
            {
                HandlePermissionDenied(response.responseData);
            }

            // On failure, Feature disposes this instance after the handlers run.
            FinishInitialization(false);
        }

        void InitFriendList(AjaxResponse response)
        {
            // Every call starts from empty maps, so friends absent from this reply disappear.
            friendsByZid = new Dictionary<string, FriendContainer>();
            snidUidToZidMap = new Dictionary<string, string>();
            CheckableDictionary friends = response.responseData.GetChecked<CheckableDictionary>(FriendDictionaryKey, new CheckableDictionary());
            foreach(string friendUid in friends.Keys)
            {
                CheckableDictionary friendData = friends.GetChecked<CheckableDictionary>(friendUid, new CheckableDictionary());
                BaseFriendListData baseFriendData = new BaseFriendListData(friendData);
                ZLiveId zLiveId = new ZLiveId(friendData.GetChecked<string>(ZidKey, string.Empty));
                FriendContainer friendContainer = new FriendContainer(zLiveId) { baseFriendData = baseFriendData };

                AddSnidUidToZidMapping(baseFriendData.Snid, baseFriendData.Uid, zLiveId);

                FriendContainer existingFriendContainer;
                // Two entries that share a zid end as one container: the later base data replaces
                // the earlier, and the first container object is kept. Example: uids u1 and u2
                // that both have zid z give one container holding u2's base data.
                if (friendsByZid.TryGetValue(friendContainer.zid.stringValue, out existingFriendContainer))
                {
                    existingFriendContainer.baseFriendData = friendContainer.baseFriendData;
                }
                else
                {
                    friendsByZid.Add(friendContainer.zid.stringValue, friendContainer);
                }

                // Check if we have poker data for this friend.
                if (friendData.GetChecked<uint>(IsPokerInstalledKey, 0) != 0)
                {
                    // Poker data goes to the new container and, for a repeated zid, to the kept
                    // one; a repeat without poker data leaves the earlier poker data in place.
                    friendContainer.pokerFriendData = new PokerFriendListData(friendData);
                    if (existingFriendContainer != null)
                    {
                        existingFriendContainer.pokerFriendData = friendContainer.pokerFriendData;
                    }
                }

            }

            // Built only after all entries are merged, so each kept container is listed once.
            BuildPokerFriendsList();

            FinishInitialization(true);
        }


        void BuildPokerFriendsList()
        {
            pokerFriends = new List<FriendContainer>();

            var friends = new List<FriendContainer>(friendsByZid.Values);

            foreach(var item in friends)
            {
                if(item.pokerFriendData != null)
                {
                    pokerFriends.Add(item);
                }
            }
        }

        void CacheFriendListFeature(AjaxResponse response)
        {
            // UserCacheKey turns the two suffixes into the storage keys, which are rebuilt on each
            // fresh reply.
            ConstructUserCacheKey();
            ConstructUserCacheTimeKey();

            // Each handler unsubscribes itself once it has cleared its key.
            User.LoggedOut += ResetCacheKey;
            User.LoggedOut += ResetCacheTimeExpireKey;
            
            CheckableDictionary jsonDictionary = response.responseData;

            // The whole reply object is stored as JSON, not just its "friends" entry.
            string json = jsonDictionary.ToJson();
            LocalStorage.instance.SetString(this.internalFriendCacheKey, json);

            var timestampString = LocalStorage.instance.GetString(this.internalFriendCacheExpireTimeKey, null);
            // The timestamp is written only when none is stored, so it keeps the time of the first
            // save until its key is reset.
            if (timestampString == null)
            {
                // Convert C# DateTime to Actionscript Date time.
                DateTime asTime1970 = DateTime.SpecifyKind(new DateTime(1970, 1, 1, 0, 0, 0), DateTimeKind.Utc);
                // Milliseconds since the Unix epoch, measured between both times converted to
                // local time; the value is also kept in expireTime.
                this.expireTime = (long)(DateTime.UtcNow.ToLocalTime() - asTime1970.ToLocalTime()).TotalMilliseconds;
                // Stored as text formatted with the installed UI culture.
                LocalStorage.instance.SetString(this.internalFriendCacheExpireTimeKey, this.expireTime.ToString(CultureInfo.InstalledUICulture));
            }
        }

        void ConstructUserCacheKey()
        {
            this.internalFriendCacheKey = UserCacheKey(FriendCacheKeySuffix);
        }

        void ConstructUserCacheTimeKey()
        {
            this.internalFriendCacheExpireTimeKey = UserCacheKey(FriendCacheExpireTimeKeySuffix);
        }

        void ResetCacheKey(User user, User.LogoutReason reason)
        {
            LocalStorage.instance.SetString(this.internalFriendCacheKey, null);
            User.LoggedOut -= ResetCacheKey;
        }

        void ResetCacheTimeExpireKey(User user, User.LogoutReason reason)
        {
            LocalStorage.instance.SetString(this.internalFriendCacheExpireTimeKey, null);
            User.LoggedOut -= ResetCacheTimeExpireKey;
        }

        private void AddSnidUidToZidMapping(Wellezo.Casino.Auth.Snid snid, Uid uid, ZLiveId zid)
        {
            // The uid mapping is always written, the snid one only for a non-nil snid; a later
            // friend with the same snid or uid string overwrites the zid.
            if(!snid.isNil)
            {
                snidUidToZidMap[snid.stringValue] = zid.stringValue;
            }

            snidUidToZidMap[uid.stringValue] = zid.stringValue;
        }

        public void UpdateFriendListForced()
        {
            this.UpdateFriendList(true);
        }

        public void UpdateFriendList(bool forced)
        {
            // Refreshes when forced, or when expireTime minus the stored stamp exceeds the lever.
            // Example: expireTime 100000 and a stored 80000 give 20000, which is above the default
            // 15000, so the request is sent.
            if(forced || (this.expireTime - LocalStorage.instance.GetFloat(this.internalFriendCacheExpireTimeKey, 0.0f) > CasinoApp.Instance.levers.Get(ExpireDelayLeverKey, 15000)))
            {
                this.UpdateFeatureWithRequest();
            }
        }

     

        public void RemovePokerBuddy(Snid buddySnid, Uid buddyUid)
        {
            var request = new FriendListCommands.RemoveBuddyRequest(buddySnid, buddyUid);
            // One handler serves both outcomes and acts only on success; no validator is given.
            request.Send(null, this.HandleRemoveBuddyResponse, this.HandleRemoveBuddyResponse);
       }

        void HandleRemoveBuddyResponse(AjaxResponse response)
        {
            if (response.success)
            {
                // A forced refresh ignores the cache age.
                this.UpdateFriendListForced();
            }
        }

        public double buddyBannerGlobalTimestamp
        {
            set
            {
                // The result is in seconds. Example: a value of 95000 with 50000 stored gives 45.
                this.internalBuddyBannerGlobalTimeout = (value - LocalStorage.instance.GetFloat(this.internalFriendCacheExpireTimeKey, 0.0f))/1000;
            }
        }
    }
}
