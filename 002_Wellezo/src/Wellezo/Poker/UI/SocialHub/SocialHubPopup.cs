using UnityEngine;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.UI.SocialHub
{
    public class SocialHubPopup : Popup
    {
        private const string PrefabName = "SocialHubPopup";

        #region inspector fields
        [SerializeField] private GameObject contentContainer;
        #endregion

        private GameObject loadedContentInstance;

        public void Awake() 
        {
        }

        public override void OnDestroy() 
        {
        }

        /// <summary>
        /// Clears the current content and loads new content into the slide out menu.
        /// </summary>
        /// <param name="newContentPrefabName"></param>
        public void ReplaceCurrentContent(string newContentPrefabName) 
        {
        }

        /// <summary>
        /// Clears out the current content of the social hub popup.
        /// </summary>
        public void ClearCurrentContent() 
        {
        }
    }
}
