/*
 * Holds the Zade levers read from feature client data: on/off switches for Zade as a whole, the
 * more-games list, lobby banner, interstitial, prestitial and Wi-Fi-only mode, plus the lobby
 * banner idle timer and the slot names for the four ad slots. ZadeAdManager builds it once in its
 * constructor, and its HandleSuccess later overwrites single slot names from the server's levers.
 */
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Features.Zade
{
    public class ZadeFeatureData
    {
        private const string ZadeLeverKey = "zade";
        private const string MoreGamesLeverKey = "zade_moreGames";
        private const string LobbyBannerAdLeverKey = "zade_lobbyBanner";
        private const string LobbyBannerIdleTimerKey = "zade_banner_timer";
        private const string InterstitialAdLeverKey = "zade_interstitialAd";
        private const string PrestitialAdLeverKey = "zade_prestitialAd";
        private const string WifiOnlyLeverKey = "zade_wifiOnly";
        private const string MoreGamesListAdSlotKey = "moreGamesListAdSlot";
        private const string LobbyBannerImageAdSlotKey = "lobbyBannerAdSlot";
        private const string ZadeInterstitialAdSlotKey = "interstitialAdSlot";
        private const string ZadePrestitialAdSlotKey = "prestitialAdSlot";

        public bool zadeLever;
        public bool moreGamesLever;
        public bool lobbyBannerAdLever;
        public int lobbyBannerIdleTimer;
        public bool interstitalAdLever;
        public bool prestitialAdLever;
        public bool wifiOnlyLever;
        public string zadeMoreGamesListAdSlot;
        public string zadeLobbyBannerImageAdSlot;
        public string zadeInterstitialAdSlot;
        public string zadePrestitialAdSlot;

        /// <summary>
        /// Each value is read with a default for when it is absent: the levers default to false,
        /// the timer to 0x19a, and the slot names to lower-cased size labels. The four slot keys
        /// equal the slot names that ZadeAdManager switches on, so renaming one means renaming the
        /// other.
        /// </summary>
        public ZadeFeatureData(CheckableDictionary data)
        {
            this.zadeLever = data.GetCheckedValue("zade", false);
            this.moreGamesLever = data.GetCheckedValue("zade_moreGames", false);
            this.lobbyBannerAdLever = data.GetCheckedValue("zade_lobbyBanner", false);
            this.lobbyBannerIdleTimer = data.GetCheckedValue("zade_banner_timer", 0x19a);
            this.interstitalAdLever = data.GetCheckedValue("zade_interstitialAd", false);
            this.prestitialAdLever = data.GetCheckedValue("zade_prestitialAd", false);
            this.wifiOnlyLever = data.GetCheckedValue("zade_wifiOnly", false);
            this.zadeMoreGamesListAdSlot = data.GetCheckedValue("moreGamesListAdSlot", "video-16x9".ToLowerInvariant());
            this.zadeLobbyBannerImageAdSlot = data.GetCheckedValue("lobbyBannerAdSlot", "image-320x241".ToLowerInvariant());
            this.zadeInterstitialAdSlot = data.GetCheckedValue("interstitialAdSlot", "image-480x320".ToLowerInvariant());
            this.zadePrestitialAdSlot = data.GetCheckedValue("prestitialAdSlot", "image-480x320".ToLowerInvariant());
        }
    }
}
