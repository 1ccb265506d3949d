/*
 * Links a friend presence data source, set in the inspector, to the PlayMaker FSMs listed as its
 * subscribers.
 */
using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Core.Util;
using Wellezo.Poker.Unity.FriendPresence;

namespace Wellezo.Poker.UI.SocialHub
{
    /// <summary>
    /// Controls the "Buddy List" in the social hub.
    /// </summary>
    public class BuddyList : Behavior
    {
        /// <summary>
        /// The FSM event name whose wording matches the data source refresh handler below.
        /// </summary>
        private const string FsmEventDataSourceRefreshed = "OnDataSourceRefreshed";

        #region inspector fields

        [SerializeField] private FriendPresenceDataSource dataSource;

        /// <summary>
        /// The FSMs held in the inspector as subscribers of the data source.
        /// </summary>
        [SerializeField] private PlayMakerFSM[] dataSourceSubscribers;

        #endregion

        private void Awake() 
        {
        }

        private void Start()
        {
        }

        private void OnDestroy() 
        {
        }

        private void OnDataSourceRefreshed(DynamicViewDataSource dataSource)
        {
        }
    }
}
