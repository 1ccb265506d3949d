/*
 * A chiclet's profile picture, shown in a UITexture, with a default texture to fall back on. It
 * keeps the profile URL to load, a slot number, and whether it is registered for picture-change
 * updates. The register and unregister entry points come in a pair, and the flag below tracks
 * which one ran last.
 */
using UnityEngine;
using Wellezo.Casino.Auth;
using Wellezo.Casino.Unity;
using Wellezo.Poker.Unity.Profile;

namespace Wellezo.Poker.Unity.Table.PlayerChiclet
{
    public class ChicletProfilePicture : Behavior
    {
        public UITexture playerProfilePicture;
        public Texture2D defaultTexture;

        private string profileUrl;
        /// <summary>
        /// Pairs RegisterForUserProfilePictureChanged with UnregisterForUserProfilePictureChanged.
        /// </summary>
        private bool haveRegisteredForPictureUpdates = false;
        private int profileSlot;

        public ChicletProfilePicture()
        {
        }

        private void OnDestroy()
        {
        }

        public void LoadPlayerPicture(string profileUrl)
        {
        }

        public void RegisterForUserProfilePictureChanged()
        {
        }

        public void UnregisterForUserProfilePictureChanged()
        {
        }

        public void ClearPlayerPicture()
        {
        }

        private void AssetLoaded(string assetPath, object asset)
        {
        }

        private void HandleProfilePictureChanged(UserData userData, string propertyName, string oldValue, string newValue)
        {
        }

        private void UpdateProfilePicture()
        {
        }
    }
}
