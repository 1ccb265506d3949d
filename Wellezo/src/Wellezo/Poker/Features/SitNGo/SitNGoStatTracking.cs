/*
 * Singleton that logs Sit'n'Go events through CasinoApp's tracking call. Each method builds one
 * ZTrackAction with family "feature", phylum "sng", a genus of view, click or success, and a
 * species label. The knocked-out banner events are filed under kingdom "plaza/sng" and the
 * tournament-over popup events under no kingdom, while the resit and table-selector events take
 * their kingdom from an argument or from the tournament config.
 */
using Wellezo.Casino;
using Wellezo.Casino.Unity;
using Wellezo.Poker.Lobby;

namespace Wellezo.Poker.Features.SitNGo
{
    public class SitNGoStatTracking : Singleton<SitNGoStatTracking>
    {
        public void TrackKnockedOutBannerView()
        {
            ZTrackAction tracKit = new ZTrackAction
            {
                kingdom = "plaza/sng",
                family = "feature",
                genus = "view",
                phylum = "sng",
                species = "knocked_out"
            };
            CasinoApp.Instance.Trackit(tracKit);
        }

        public void TrackKnockedOutBannerPlayNow()
        {
            ZTrackAction tracKit = new ZTrackAction
            {
                kingdom = "plaza/sng",
                family = "feature",
                genus = "click",
                phylum = "sng",
                species = "knocked_out_play_now"
            };
            CasinoApp.Instance.Trackit(tracKit);
        }

        public void TrackTournamentOverPopupView()
        {
            ZTrackAction tracKit = new ZTrackAction
            {
                family = "feature",
                genus = "view",
                phylum = "sng",
                species = "tournament_over_popup"
            };
            CasinoApp.Instance.Trackit(tracKit);
        }

        public void TrackTournamentOverPopupDismiss()
        {
            ZTrackAction tracKit = new ZTrackAction
            {
                family = "feature",
                genus = "click",
                phylum = "sng",
                species = "tournament_over_popup_dismiss"
            };
            CasinoApp.Instance.Trackit(tracKit);
        }

        public void TrackTournamentOverPopupPlayNow()
        {
            ZTrackAction tracKit = new ZTrackAction
            {
                family = "feature",
                genus = "click",
                phylum = "sng",
                species = "tournament_over_popup_play_now"
            };
            CasinoApp.Instance.Trackit(tracKit);
        }

        /// <summary>
        /// Only the place varies the species, so place 4 gives "used_resit_at_place_4"; the kingdom
        /// is passed through as given.
        /// </summary>
        public void TrackResitSuccess(string kingdom, int placeInTournament)
        {
            ZTrackAction tracKit = new ZTrackAction
            {
                kingdom = kingdom,
                family = "feature",
                genus = "success",
                phylum = "sng",
                species = "used_resit_at_place_" + placeInTournament
            };
            CasinoApp.Instance.Trackit(tracKit);
        }

        /// <summary>
        /// Files the click under the current tournament fee as kingdom, so a fee of 500 gives
        /// "500"; nothing is logged while CasinoApp has no tournament config.
        /// </summary>
        public void TrackTableSelector()
        {
            SitNGoConfigRequestData tournamentConfig = CasinoApp.Instance.TournamentConfig;
            if (tournamentConfig != null)
            {
                ZTrackAction tracKit = new ZTrackAction
                {
                    kingdom = tournamentConfig.tournamentFee.ToString(),
                    family = "feature",
                    genus = "click",
                    phylum = "sng",
                    species = "view_other"
                };
                CasinoApp.Instance.Trackit(tracKit);
            }
        }
    }
}
