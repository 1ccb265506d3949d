using System.Collections.Generic;

namespace Wellezo.Casino.FriendManagement
{
    using Wellezo.Casino.Auth;
    using Wellezo.Casino.Config;
    using Wellezo.Casino.FeatureFramework;
    using Wellezo.Casino.Network;

    /// <summary>
    /// The friend list's request, the cache it is read from once it has been loaded at login, and the
    /// friends as its users ask for them.
    /// </summary>
    public partial class FriendListFeature
    {
        /// <summary>
        /// Hands the feature to the handler: loaded from the cached response when there is one, else
        /// asked for.
        /// </summary>
        public static void GetSafe(FeatureInitializedHandler handler)
        {
            CasinoApp.Instance.features.GetFeatureSafe<FriendListFeature>(handler);
        }

        protected override void Init()
        {
            string cached = LocalStorage.instance.GetString(UserCacheKey(FriendCacheKeySuffix), null);
            if (cached == null)
            {
                base.Init();
                return;
            }
            ConstructUserCacheKey();
            ConstructUserCacheTimeKey();
            LoadCachedResponse(new AjaxResponse(cached));
        }

        protected override AjaxRequest GetRequest()
        {
            return new GetFriendListRequest();
        }

        protected override bool ValidateResponse(AjaxResponse response)
        {
            return response.responseData.ContainsKey(FriendDictionaryKey);
        }

        /// <summary>
        /// Keys stored for the user are prefixed with the logged-in user's uid and a dash.
        /// </summary>
        private static string UserCacheKey(string suffix)
        {
            return CasinoApp.Instance.user.userData.uid.stringValue + "-" + suffix;
        }

        public bool HasFriends()
        {
            return friendsByZid != null && friendsByZid.Count > 0;
        }

        public List<FriendContainer> GetFriends()
        {
            return new List<FriendContainer>(friendsByZid.Values);
        }

        public List<FriendContainer> GetPokerFriends()
        {
            return new List<FriendContainer>(pokerFriends);
        }

        /// <summary>
        /// The friend with this zid, or with this snid or uid; null when there is none.
        /// </summary>
        public FriendContainer GetFriend(string id)
        {
            string zid;
            FriendContainer friend;
            if (!snidUidToZidMap.TryGetValue(id, out zid))
            {
                zid = id;
            }
            return friendsByZid.TryGetValue(zid, out friend) ? friend : null;
        }
    }
}
