/*
 * A poolable tracking component for a social hub table view. It holds the table view and the
 * friend presence data source, plus the kingdom, phylum and class to report under. It also keeps
 * whether the list counts as viewed and which zids have been seen.
 */
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Unity.ObjectPool;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Unity.FriendPresence;

namespace Wellezo.Poker.UI.SocialHub
{
    public class SocialHubTableViewTracker : Behavior, IPoolable 
    {
        #region inspector fields
        [SerializeField] private DynamicTableView tableView;
        [SerializeField] private FriendPresenceDataSource friendPresenceDataSource;

        public string zTrackKingdom;
        public string zTrackPhylum;
        public string zTrackClass;
        #endregion

        private bool isListViewed;
        /// <summary>
        /// The zids counted as viewed; it starts null.
        /// </summary>
        private HashSet<string> viewedZids;

        #region monobehavior methods
        private void Awake() 
        {
        }
        
        private void Start() 
        {
        }
        
        private void OnDestroy() 
        {
        }
        #endregion

        public void OnRetrievedFromPool() 
        {
        }

        public void OnReturnedToPool() 
        {
        }

        public void ListViewed() 
        {
        }

        public void ListClosed() 
        {
        }

        /// <summary>
        /// Takes the first and last visible cell indexes of the table view.
        /// </summary>
        private void OnVisibleCellIndexesChanged(int firstVisibleIndex, int lastVisibleIndex) 
        {
        }
    }
}
