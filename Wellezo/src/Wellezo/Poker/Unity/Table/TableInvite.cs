/*
 * Sends friend invites for the users picked in a user list. It records the latest selection from
 * the list's usersSelected event, subscribed in Awake and removed in OnDestroy.
 * InviteButtonPressed sends one FriendPresenceFeature invite per recorded zid, then removes the
 * list's selected users from the list.
 */
using System.Collections.Generic;

using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Smartfox;
using Wellezo.Poker.Analytics;
using Wellezo.Poker.Auth;
using Wellezo.Poker.Features.Avatar;
using Wellezo.Poker.Features.FriendPresence;
using Wellezo.Poker.Player;
using Wellezo.Poker.Unity.UserList;

using LocalizationService = Wellezo.Casino.Localization.LocalizationService;
using System.Linq;
using Wellezo.Casino;

namespace Wellezo.Poker.Unity.Table
{
    public class TableInvite : Behavior
    {
        public UserListDataSource userListDataSource;

        private string[] zids;

        public void Start()
        {
        }

        public void Awake()
        {
            if (userListDataSource != null)
            {
                userListDataSource.usersSelected += UserSelected;
            }
        }

        public void OnDestroy()
        {
            if (userListDataSource != null)
            {
                userListDataSource.usersSelected -= UserSelected;
            }
        }

        private void UserSelected(HashSet<string> selectedZids)
        {
            zids = new string[selectedZids.Count];
            selectedZids.CopyTo(zids);
        }
        
        public void InviteButtonPressed()
        {
            // Before the first selection event there is nothing to send.
            if (zids == null)
            {
                return;
            }

            FriendPresenceFeature friendPresence = CasinoApp.Instance.features.GetFeature<FriendPresenceFeature>();
            foreach (string zid in zids)
            {
                friendPresence.InviteFriend(zid);
            }

            // clear invite selection after sent
            if (userListDataSource != null)
            {
                // The removal uses the list's own current selection rather than the stored zids.
                userListDataSource.RemoveUsers(userListDataSource.GetSelected());
            }
        }
    }
} // namespace
