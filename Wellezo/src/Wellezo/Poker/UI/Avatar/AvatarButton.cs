/*
 * Button that, on release, asks the feature manager to load the avatar feature and records an
 * analytics click once the load callback runs; a loaded feature opens the avatar popup.
 */
using UnityEngine;

using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.Popups;

using Wellezo.Poker.Features.Avatar;
using Wellezo.Poker.UI.Popups;
using Wellezo.Casino;
using AvatarFeature = Wellezo.Poker.Features.Avatar.AvatarsListFeature;


namespace Wellezo.Poker.UI.Avatar
{
    public class AvatarButton : Behavior
    {
        private const string AvatarDestination = "AvatarSelectionPopup";

        public string zTrackCounter;

        void OnDestroy()
        {
            CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(AvatarFeature.Name, this.OnFeatureInitialized);
        }

        public void OnPress(bool isDown)
        {
            // Acting only on release means one tap triggers one load request.
            if(!isDown)
            {
                CasinoApp.Instance.features.Request(AvatarFeature.Name, this.OnFeatureInitialized);
            }
        }

        /// <summary>
        /// Called when the avatar feature is ready to go.
        /// </summary>
        /// <param name="feature"></param>
        /// <param name="name"></param>
        /// <param name="successful"></param>
        private void OnFeatureInitialized(Feature feature, string name, bool successful)
        {
            {
                // Logged whether or not the load succeeded, since the successful flag is not
                // checked; zTrackCounter is passed through as the last tracking value.
                AnalyticsTracker.Instance.Action(AnalyticsTracker.Action.Clicked, AnalyticsTracker.Page.GameTable, "avatar_menu", this.zTrackCounter);
            }
            if (successful)
            {
                PopupFactory.Instance.CreatePopup(AvatarDestination, delegate(GameObject popup) { });
            }
        }

    }
}
