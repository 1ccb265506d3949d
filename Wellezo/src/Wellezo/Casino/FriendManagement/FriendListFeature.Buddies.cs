using System.Collections.Generic;
using Wellezo.Casino.Utility.Sorters;

namespace Wellezo.Casino.FriendManagement
{
    /// <summary>
    /// The poker buddies by presence: those online, and the others (no presence yet counts as offline).
    /// </summary>
    public partial class FriendListFeature
    {
        public List<FriendContainer> liveBuddies
        {
            get { return this.pokerFriends.FindAll(SortOnlineOfflineFriendContainer.IsOnline); }
        }

        public List<FriendContainer> offlineBuddies
        {
            get { return this.pokerFriends.FindAll(buddy => !SortOnlineOfflineFriendContainer.IsOnline(buddy)); }
        }
    }
}
