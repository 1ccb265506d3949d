using UnityEngine;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Unity;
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
            this.ClearCurrentContent();
            base.OnDestroy();
        }

        /// <summary>
        /// Clears the current content and loads new content into the slide out menu.
        /// </summary>
        /// <param name="newContentPrefabName"></param>
        public void ReplaceCurrentContent(string newContentPrefabName) 
        {
            this.ClearCurrentContent();
            Service.Get<UnityPrefabLoader>().GetPrefab(newContentPrefabName, 
                prefab => this.loadedContentInstance = NGUITools.AddChild(this.contentContainer, prefab));
        }

        /// <summary>
        /// Clears out the current content of the social hub popup.
        /// </summary>
        public void ClearCurrentContent() 
        {
            if (this.loadedContentInstance != null)
            {
                Object.Destroy(this.loadedContentInstance);
                this.loadedContentInstance = null;
            }
        }
    }
}
