/*
 * Fills a UserListDataSource with the player's friends. Awake waits for the FriendListFeature;
 * once it is delivered and there are friends, each friend becomes a CheckableDictionary of zid,
 * portrait URL, name and mobile flag, and the whole list goes to the data source's Init in one
 * batch.
 */
using System.Collections.Generic;

using UnityEngine;

using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.FriendManagement;
using Friend = Wellezo.Casino.FriendManagement.FriendContainer;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Auth;
using Wellezo.Casino;

namespace Wellezo.Poker.Unity.UserList
{
    internal class PopulateUserListWithFriends : Behavior
    {
        [SerializeField] private UserListDataSource dataSource;
        private FriendListFeature feature;

        private const string KeyZid = "zid";
        private const string KeyPortraitUrl = "portrait_url";
        private const string KeyName = "name";
        /// <summary>
        /// Public so the mobile-user filter reads the same key.
        /// </summary>
        public const string KeyIsMobileUser = "isMobileUser";

        public void Awake()
        {
            CasinoApp.Instance.features.GetFeatureSafe<FriendListFeature>(FeatureReady);
        }

        public void OnDestroy()
        {
        }

        private void FeatureReady(Feature feature, string name, bool successful)
        {
            // Any delivered object that is not a FriendListFeature is ignored, whatever the
            // successful flag says.
            if (feature as FriendListFeature != null)
            {
                this.feature = feature as FriendListFeature;
                PopulateList();
            }
        }

        private void PopulateList()
        {
            // With no friends, Init is never called and the data source stays uninitialized.
            if (feature.HasFriends())
            {
                List<Friend> friends = feature.GetFriends();
                List<CheckableDictionary> parsed = new List<CheckableDictionary>();

                foreach (Friend friend in friends)
                {
                    bool isMobileUser = friend.isMobileUser;

                    // The zid entry holds the friend's social member id, and these keys match the
                    // user list's ZidKey, PortraitUrlKey and NameKey values.
                    parsed.Add(new CheckableDictionary(new Dictionary<string, object>{
                        {KeyZid, friend.socialMemberId},
                        {KeyPortraitUrl,  friend.portraitUrl},
                        {KeyName, friend.fullName},
                        {KeyIsMobileUser, isMobileUser}
                    }));
                }

                dataSource.Init(parsed);
            }
        }
    }
}
