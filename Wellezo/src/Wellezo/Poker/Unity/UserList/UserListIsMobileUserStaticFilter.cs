/*
 * Keeps a user list to users whose isMobileUser flag equals boolPropertyValue. Each time the
 * sibling UserListDataSource reports users added, this applies a permanent filter to the list's
 * snapshot, and because PermanentFilter does not raise that event again, the handler does not
 * loop.
 */
using UnityEngine;

using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;

namespace Wellezo.Poker.Unity.UserList
{
    [RequireComponent(typeof(UserListDataSource))]
    public class UserListIsMobileUserStaticFilter : Behavior
    {
        private UserListDataSource dataSource;

        [SerializeField] private bool boolPropertyValue;
        
        public void Awake()
        {
            dataSource = GetComponent<UserListDataSource>();
            dataSource.usersAddedToDataSource += Filter;
        }

        public void OnDestroy()
        {
            dataSource.usersAddedToDataSource -= Filter;
        }

        private void Filter(DynamicViewDataSource datasource)
        {
            dataSource.PermanentFilter((zid, userDictionary) => userDictionary.GetValue<bool>(PopulateUserListWithFriends.KeyIsMobileUser) == boolPropertyValue );
        }
    }
}
