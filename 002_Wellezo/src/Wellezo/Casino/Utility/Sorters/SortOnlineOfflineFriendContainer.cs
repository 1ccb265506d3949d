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
    }
}
