/*
 * Social hub tracking with a default location from the inspector, the current location and active
 * filter, and handlers for close, search, like and profile presses and the number of chiclets
 * seen.
 */
using UnityEngine;
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.UI.SocialHub
{
    public class SocialHubTracker : Behavior
    {
        #region inspector fields
        [SerializeField] private string defaultLocation;
        #endregion

        private string currentLocation;
        private string currentActiveFilter;

        public string location
        {
            set {
            }
        }

        public string activeFilter {
            set {
            }
        }

        public void Awake() 
        {
        }

        public void CloseButtonPressed() 
        {
        }

        public void SearchButtonPressed()
        {
        }

        /// <summary>
        /// The like and profile presses take whether the target is a friend and whether they are
        /// online.
        /// </summary>
        public void LikeButtonPressed(bool targetIsFriend, bool targetIsOnline) 
        {
        }

        public void ProfileButtonPressed(bool targetIsFriend, bool targetIsOnline) 
        {
        }

        public void ChicletsSeen(int numberSeen) 
        {
        }
    }
}
