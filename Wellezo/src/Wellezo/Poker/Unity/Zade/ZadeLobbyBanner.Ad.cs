using UnityEngine;
using Zap;
using Wellezo.Casino;
using Wellezo.Poker.Features.Zade;

namespace Wellezo.Poker.Unity.Zade
{
    /// <summary>The lobby banner's ad: the image shown, and the idle countdown that dismisses the banner.</summary>
    public partial class ZadeLobbyBanner
    {
        /// <summary>The ad slot the banner shows.</summary>
        public const string AdSlotId = "lobbyBannerAdSlot";

        protected ZadeAdManager cachedZadeFeature;
        protected bool hasDismissed;
        protected bool animClosingDone;

        /// <summary>Shows the ad's image; the ad manager keeps the banner as its lobby banner.</summary>
        public void UpdateAd(ref Texture2D texture, Ad ad)
        {
            this.currentAd = ad;
            this.image.mainTexture = texture;
            this.cachedZadeFeature = CasinoApp.Instance.features.GetFeature<ZadeAdManager>();
            this.cachedZadeFeature.zadeLobbyBannerInstance = this;
            this.resumeCountdown();
        }

        /// <summary>Starts the idle countdown again: the banner goes once the idle timer lever's seconds pass.</summary>
        public void resumeCountdown()
        {
            this.CancelInvoke("DismissMe");
            this.Invoke("DismissMe", this.cachedZadeFeature.zadeFeatureData.lobbyBannerIdleTimer);
        }
    }
}
