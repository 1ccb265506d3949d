/*
 * Comparer ordering friend containers by online or offline status, usable with List.Sort.
 */
namespace Wellezo.Casino.Utility.Sorters
{
    using System.Collections.Generic;
    using Wellezo.Casino.FriendManagement;

    public class SortOnlineOfflineFriendContainer : IComparer<FriendContainer>
    {
        public SortOnlineOfflineFriendContainer()
        {
        }

        /// <summary>
        /// Online friends come before offline ones; a friend with no presence yet counts as offline.
        /// </summary>
        public int Compare(FriendContainer x, FriendContainer y)
        {
            return IsOnline(y).CompareTo(IsOnline(x));
        }

        internal static bool IsOnline(FriendContainer friend)
        {
            return friend.zoomFriendData != null && friend.zoomFriendData.isOnline;
        }
    }
}
