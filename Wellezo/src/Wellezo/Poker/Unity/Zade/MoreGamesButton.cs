/*
 * Shows a more-games button only when the ad manager has a lobby bar for the lobby banner slot,
 * and tracks its clicks. The button is hidden in Awake, the ZadeAdManager feature is requested in
 * Start, and on delivery the button is shown if FindBar returns a bar. A release of the press
 * sends a click event with room details.
 */
using System.Collections.Generic;

using UnityEngine;

using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;
using Wellezo.Framework.ZTrack.Runtime;
using Wellezo.Framework.ZTrack.Runtime.Payloads;
using Wellezo.Poker.Analytics;
using Wellezo.Poker.Auth;
using Wellezo.Poker.Features.Zade;
using Wellezo.Poker.Features.Zade.Model;
using Wellezo.Poker.Features.Zoom;
using Wellezo.Poker.Player;
using Wellezo.Casino;

namespace Wellezo.Poker.Unity.Zade
{
    public class MoreGamesButton : Behavior
    {
        public GameObject button;

        private void Awake()
        {
            button.SetActive(false);
        }

        public void Start()
        {
            CasinoApp.Instance.features.GetFeatureSafe<ZadeAdManager>(ZadeAdManagerFeatureLoaded);
        }

        public void OnDestroy()
        {
        }

        private void ZadeAdManagerFeatureLoaded(Feature genericFeature, string name, bool successful)
        {
            ZadeAdManager zadeAdManagerFeature = genericFeature as ZadeAdManager;

            ZadeAdAppData bar = zadeAdManagerFeature.FindBar("lobby", ZadeLobbyBanner.AdSlotId);
            button.SetActive(bar != null);
        }
                
        public void OnPress(bool isDown)
        {
            // Only the release, with isDown false, is tracked.
            if (!isDown)
            {
                Player.Player player = PokerUser.mainPlayer;
                
                // Each flag is "1" or "0", and outside a room all three are "0" with the game name
                // "lobby". The wait-list flag also needs the jump-poker feature to report a jump
                // to another table.
                string zoomEnabled = player.isInRoom && player.Table.roomConfig.isZoom ? "1" : "0";
                string isHost = player.isInRoom && (player.Table.hostZid == player.zid) ? "1" : "0";
                string inZoomWaitList = player.isInRoom && player.Table.roomConfig.isZoom && CasinoApp.Instance.features.GetFeature<Wellezo.Poker.Unity.JumpPoker.JumpPokerFeature>().isJumpingToAnotherTable ? "1" : "0";
                string gameName = player.isInRoom ? player.Table.roomConfig.gameName : "lobby";

                Zybit.ZadeBannerInterstitial.WaitingPage.ClickBanner(true, true).
                    Payload(new ZTrackCustomData(new Dictionary<string, string> {
                        {"zoom_enabled", zoomEnabled},
                        {"table_id", player.currentTableGuid},
                        {"is_host", isHost},
                        {"in_zoom_wait_list", inZoomWaitList},
                        {"game_name", gameName}
                    })).
                    Track();                
            }
        }
    }
}
