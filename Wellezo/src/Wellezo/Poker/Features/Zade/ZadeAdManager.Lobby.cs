using Zap;
using Wellezo.Poker.Features.Zade.Model;

namespace Wellezo.Poker.Features.Zade
{
    /// <summary>
    /// What the lobby's Zade views ask of the ad manager: the ad received for a slot, a tap on the banner's ad, the
    /// banner gone.
    /// </summary>
    public partial class ZadeAdManager
    {
        /// <summary>The quest action a tap on a Zade ad completes.</summary>
        public const string AdQuestEvent = "zadeAdClicked";

        /// <summary>
        /// The app data of the ad received for the slot shown at the location, or null while the slot has no ad.
        /// </summary>
        public ZadeAdAppData FindBar(string location, string adSlotName)
        {
            AdStorage adStorage;
            return this.adCache.TryGetValue(adSlotName, out adStorage) && adStorage.Ad != null ? new ZadeAdAppData(location, adStorage.Ad) : null;
        }

        /// <summary>The player tapped the banner's ad: it opens where the ad leads.</summary>
        public void OnAdRollOver(Ad ad)
        {
            this.OpenAdRedirect(ad);
        }

        /// <summary>The lobby banner is gone: the next refresh has no banner to keep up.</summary>
        public void OnLobbyBannerDismissed(Ad ad)
        {
            this.zadeLobbyBannerInstance = null;
        }
    }
}
