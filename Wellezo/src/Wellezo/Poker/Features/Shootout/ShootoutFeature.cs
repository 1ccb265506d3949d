/*
 * Tracks the player's shootout standing from two sources and shows it. An Ajax action returns
 * rank, score, round, tries left and similar figures, and a Smartfox reply rebuilds the user
 * config with the current round and whether the player is playing. The Ajax success path opens the
 * status popup and feeds ShootoutStatTracking, while the Smartfox path publishes the round to
 * CasinoApp; ShootoutUpdated fires once both have arrived, and then both flags reset. Destinations
 * registered in Init route a find request to a new user-state request, "FindTable" to joining the
 * table for the player's round, and failures back to the lobby. Handlers follow each newly created
 * Smartfox session, and each JoinOk or tournament-lobby unlock may start a table join while the
 * player is playing.
 */
using System.Linq;
using System.Text;
using Wellezo.Casino;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Network;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.SmartFox.Packets;
using Wellezo.Casino.Platform.SmartFox.Packets.Definitions;
using Wellezo.Casino.Platform.SmartFox.Packets.Request;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Zoom;
using Wellezo.Poker;
using Wellezo.Poker.Navigation;
using Wellezo.Casino.Utility;
using ShootoutUserStateRequest = Wellezo.Casino.Platform.SmartFox.Packets.Request.GetShootoutUserState;

namespace Wellezo.Poker.Features.Shootout
{
    [CasinoFeature(Name)]
    public class ShootoutFeature : AjaxFeature
    {
        /// <summary>
        /// DestinationName and FindTableFailedDestination equal the literals that
        /// AddShootoutDestination and RemoveShootoutDestination register, so renaming one means
        /// renaming the other.
        /// </summary>
        public const string DestinationName = "FindShootoutTournament";
        public const string FindTableFailedDestination = "FindShootoutFailed";
        public const string Name = "Shootout";

        private const string UserStateAction = "getShootoutUserState";
        private const string DefaultFailureReason = "shootoutFailed";
        private const int NumShootOutRounds = 3;

        public delegate void UserInformationUpdatedHandler();

        /// <summary>
        /// Resit tracking state: isTrackingResit is set outside this class and cleared by
        /// HandleSuccess once the reported round moves, while the place and round are snapshots
        /// taken on every Ajax success and passed with ztrackKingdom to TrackResitSuccess.
        /// </summary>
        public bool isTrackingResit;
        public int placeAtStartOfResit;
        public string roundAtStartOfResit;
        public string ztrackKingdom;

        /// <summary>
        /// Its userConfig is rebuilt by each Smartfox user-state reply and read for
        /// isCurrentlyPlaying and currentRound when joining tables and when choosing which stat
        /// event to log.
        /// </summary>
        private ShootoutConfig internalShootoutConfig = new ShootoutConfig();
        /// <summary>
        /// The two halves of a refresh: the Ajax reply sets ajaxRequestFinished and the Smartfox
        /// reply sets smartfoxRequestFinished, and DetermineIfDoneInitializing needs both.
        /// </summary>
        private bool ajaxRequestFinished;
        private bool smartfoxRequestFinished;
        /// <summary>
        /// Set when a join to the shootout table starts and cleared on the next Ajax success, so
        /// repeated JoinOk packets or lobby unlocks in between start no second navigation.
        /// </summary>
        private bool isJoiningAShootoutTable;

        /// <summary>
        /// Can fire twice for one refresh: from DetermineIfDoneInitializing when both halves are
        /// in, and again directly from HandleSuccess.
        /// </summary>
        public event UserInformationUpdatedHandler ShootoutUpdated;

        public ShootoutConfig shootoutConfig
        {
            get { return this.internalShootoutConfig; }
            set { this.internalShootoutConfig = value; }
        }


        /// <summary>
        /// Destinations are added first so navigation can reach them; then a tournament-lobby
        /// unlock may join the table, a place change re-requests the user state, and each newly
        /// created session gets the Smartfox handlers.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            this.AddShootoutDestination();
            Service.Get<ILockManager>().AddUnlockListener(LockRegionNames.TOURNAMENT_LOBBY, this.JoinShootoutRoom);
            Service.Get<CasinoApp>().OnTournamentPlaceChanged += this.RequestUserInformation;
            this.zoomFeature.AddSessionCreatedListener(this.NewActiveSmartfoxSession);
        }

        /// <summary>
        /// Handlers are added to the new session before they are removed from the old one;
        /// oldSession is null for the first session, which then only gains handlers.
        /// </summary>
        private void NewActiveSmartfoxSession(SmartfoxSession oldSession, SmartfoxSession newSession)
        {
            this.AddHandlersToSmartfoxSession(newSession);
            if (oldSession != null)
            {
                this.RemoveHandlersFromSmartfoxSession(oldSession);
            }
        }

        /// <summary>
        /// Fires ShootoutUpdated only when both the Ajax and the Smartfox replies have arrived, in
        /// either order. Both flags are reset first, so the next refresh waits for two fresh
        /// replies instead of reusing an old one.
        /// </summary>
        private void DetermineIfDoneInitializing()
        {
            if (this.ajaxRequestFinished && this.smartfoxRequestFinished)
            {
                this.smartfoxRequestFinished = false;
                this.ajaxRequestFinished = false;
                if (this.ShootoutUpdated != null)
                {
                    this.ShootoutUpdated();
                }
            }
        }

        /// <summary>
        /// Starts the table join through the "FindTable" destination, which AddShootoutDestination
        /// maps to FindShootoutTable. Nothing happens while the player is not currently playing or
        /// a join is already under way.
        /// </summary>
        private void JoinShootoutRoom()
        {
            if (this.internalShootoutConfig.userConfig.isCurrentlyPlaying && !this.isJoiningAShootoutTable)
            {
                NavigationDestinationData data = new NavigationDestinationData();
                Service.Get<INavigationController>().NavigateTo("FindTable", data);
                this.isJoiningAShootoutTable = true;
            }
        }

        /// <summary>
        /// Asks the web back end for the player's standing in the shootout.
        /// </summary>
        protected override AjaxRequest GetRequest()
        {
            return new AjaxActionRequest(UserStateAction);
        }

        /// <summary>
        /// A standing with the player's rank is read into the user state that HandleSuccess shows.
        /// </summary>
        protected override bool ValidateResponse(AjaxResponse response)
        {
            CheckableDictionary standing = response.GetData() as CheckableDictionary;
            if (standing == null || !standing.Check("rank"))
            {
                return false;
            }
            ShootoutUserState state = new ShootoutUserState();
            state.ReadStanding(standing);
            response.Data = state;
            return true;
        }

        /// <summary>
        /// A failed Ajax reply ends initialization unsuccessfully; the Smartfox flag is left as it
        /// is.
        /// </summary>
        protected override void HandleFailure(AjaxResponse response)
        {
            this.FinishInitialization(false);
        }

        protected override void HandleSuccess(AjaxResponse response)
        {
            // Set before the null check, so even a reply without a user state counts as the Ajax
            // half for DetermineIfDoneInitializing.
            this.ajaxRequestFinished = true;
            ShootoutUserState data = response.Data as ShootoutUserState;
            if (data != null)
            {
                // A fresh standing ends any join in progress, letting the next JoinOk or lobby
                // unlock start a new one.
                this.isJoiningAShootoutTable = false;
                // Snapshot of the place and round from CasinoApp at this reply, later reported by
                // TrackResitSuccess.
                this.placeAtStartOfResit = Service.Get<CasinoApp>().PlayerTournamentPlace;
                this.roundAtStartOfResit = Service.Get<CasinoApp>().PlayerTournamentRound.ToString();
                // The standing's figures become named columns for the "ShootoutStatusPopup"
                // destination, and other messages are cleared before it opens.
                NavigationDestinationData destinationData = new NavigationDestinationData();
                destinationData.AddColumn<string, int>("rank", data.Rank);
                destinationData.AddColumn<string, int>("score", data.Score);
                destinationData.AddColumn<string, int>("round", data.Round);
                destinationData.AddColumn<string, bool>("playing_now", data.PlayingNow);
                destinationData.AddColumn<string, int>("tries_left", data.TriesLeft);
                destinationData.AddColumn<string, int>("rank", data.Rank);
                destinationData.AddColumn<string, int>("tournament_size", data.TournamentSize);
                destinationData.AddColumn<string, int>("global_rank", data.GlobalRank);
                Service.Get<CasinoApp>().ClearAllMessages();
                Service.Get<INavigationController>().NavigateTo("ShootoutStatusPopup", destinationData);
                // Outside a resit, the tracker's place and round are refreshed, and the
                // tournament-over view is logged when the config shows round 0, the player is not
                // playing now, and either no tries are left or a score was posted. For example,
                // round 0, not playing, 0 tries left and score 0 logs it; round 0 with 2 tries
                // left and score 0 does not.
                if (!this.isTrackingResit)
                {
                    ShootoutStatTracking.Instance.tournamentPlace = data.Rank;
                    ShootoutStatTracking.Instance.round = data.Round.ToString();
                    if (this.internalShootoutConfig.userConfig.currentRound == 0 && !data.PlayingNow && (data.TriesLeft == 0 || data.Score > 0))
                    {
                        ShootoutStatTracking.Instance.TrackTournamentOverPopupView();
                    }
                }
                else if (data.Round != this.internalShootoutConfig.userConfig.currentRound)
                {
                    // During a resit, a reported round that differs from the config's current
                    // round ends tracking: a positive round logs the knocked-out banner view, and
                    // round 0 or below logs a successful resit with the place and round snapshots.
                    if (data.Round > 0)
                    {
                        ShootoutStatTracking.Instance.TrackKnockedOutBannerView();
                    }
                    else
                    {
                        ShootoutStatTracking.Instance.TrackResitSuccess(this.ztrackKingdom, this.roundAtStartOfResit, this.placeAtStartOfResit);
                    }
                    this.isTrackingResit = false;
                }
                // This may raise ShootoutUpdated if the Smartfox half has already arrived, and the
                // event is raised once more just below in any case.
                this.DetermineIfDoneInitializing();
                if (this.ShootoutUpdated != null)
                {
                    this.ShootoutUpdated();
                }
                this.FinishInitialization(true);
            }
            else
            {
                // A response without a ShootoutUserState in Data is treated as a failure and ends
                // initialization unsuccessfully.
                this.HandleFailure(response);
            }
        }

        /// <summary>
        /// Only the navigation destinations are removed, and only when isDisposing is true.
        /// </summary>
        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                this.RemoveShootoutDestination();
            }
        }

        public void RequestUserInformation()
        {
            this.SendShootoutUserStateRequest();
        }

        /// <summary>
        /// Asks the active Smartfox session for the user state, whose reply arrives in
        /// OnShootoutUserState. With no session nothing is sent, so smartfoxRequestFinished stays
        /// false and ShootoutUpdated does not fire through DetermineIfDoneInitializing.
        /// </summary>
        private void SendShootoutUserStateRequest()
        {
            ShootoutUserStateRequest request = new ShootoutUserStateRequest();
            SmartfoxSession session = this.zoomFeature.session;
            if (session != null)
            {
                session.SendMessage(request);
            }
        }

        /// <summary>
        /// Two handlers share the JoinOk command: one may start the shootout table join and the
        /// other logs a join_lobby view, so every JoinOk does both.
        /// </summary>
        private void AddHandlersToSmartfoxSession(SmartfoxSession session)
        {
            session.AddResponseHandler(ShootoutUserState.Command, new SmartfoxSession.ResponseHandler(this.OnShootoutUserState));
            session.AddResponseHandler(JoinOk.Command, new SmartfoxSession.ResponseHandler(this.OnJoinLobbySendShootoutRequest));
            session.AddResponseHandler(JoinOk.Command, new SmartfoxSession.ResponseHandler(this.OnJoinShootoutRoomSendZtrackCall));
        }

        /// <summary>
        /// Removal builds new delegates for the same methods on this instance; delegate equality
        /// compares target and method, so they match the ones that were added.
        /// </summary>
        private void RemoveHandlersFromSmartfoxSession(SmartfoxSession session)
        {
            session.RemoveResponseHandler(ShootoutUserState.Command, new SmartfoxSession.ResponseHandler(this.OnShootoutUserState));
            session.RemoveResponseHandler(JoinOk.Command, new SmartfoxSession.ResponseHandler(this.OnJoinLobbySendShootoutRequest));
            session.RemoveResponseHandler(JoinOk.Command, new SmartfoxSession.ResponseHandler(this.OnJoinShootoutRoomSendZtrackCall));
        }

        /// <summary>
        /// The user config is reset first, so a missing or non-OK reply leaves the default config
        /// rather than an earlier reply's. The round, default or new, is then published to
        /// CasinoApp and the Smartfox half is marked done.
        /// </summary>
        private void OnShootoutUserState(string commandName, ISmartFoxPacket packet)
        {
            ShootoutUserState userState = packet as ShootoutUserState;
            this.internalShootoutConfig.userConfig = default(ShootoutConfig.UserConfig);
            if ((userState != null) && (userState.ErrorCode == SmartFoxErrorCode.Ok))
            {
                this.internalShootoutConfig.userConfig = new ShootoutConfig.UserConfig(userState);
            }
            Service.Get<CasinoApp>().PlayerTournamentRound = this.internalShootoutConfig.userConfig.currentRound;
            this.smartfoxRequestFinished = true;
            this.DetermineIfDoneInitializing();
        }

        /// <summary>
        /// Every JoinOk re-checks the join, and JoinShootoutRoom's own conditions decide whether
        /// anything happens.
        /// </summary>
        private void OnJoinLobbySendShootoutRequest(string commandName, ISmartFoxPacket packet)
        {
            this.JoinShootoutRoom();
        }

        /// <summary>
        /// Logs a join_lobby view under a kingdom made from the navigation state's nexus prefix and
        /// the active screen's hash code; for example, prefix "plaza" and hash 1234 give
        /// "plaza/1234". The action carries an empty sigDatas array.
        /// </summary>
        private void OnJoinShootoutRoomSendZtrackCall(string commandName, ISmartFoxPacket packet)
        {
            ZTrackAction action = new ZTrackAction
            {
                sigDatas = new ZTrackSigData[0]
            };
            string[] parameters = new string[2];
            parameters[0] = Service.Get<INavigationController>().activeNavState.nexusPrefix;
            parameters[1] = Service.Get<INavigationController>().activeNavState.activeScreen.GetHashCode().ToString();
            action.kingdom = string.Join("/", parameters);
            action.family = "feature";
            action.genus = "view";
            action.phylum = "shootout";
            action.species = "join_lobby";
            CasinoApp.Instance.Trackit(action);
        }

        /// <summary>
        /// Handler of the "FindShootoutTournament" destination: both arguments are ignored and a
        /// user-state request is sent.
        /// </summary>
        public void FindShootoutTournament(string destination, object data)
        {
            this.RequestUserInformation();
        }

        /// <summary>
        /// Handler of "FindShootoutFailed": returns to the lobby with the shootout failure title
        /// and body keys and a reason read from data, with "shootoutFailed" passed as the fallback.
        /// </summary>
        private void FindTableFailed(string destination, object data)
        {
            NavigationDestinationData destinationData = new NavigationDestinationData
            {
                genericFailureTitleKey = "shootout.findfailedtitle",
                genericFailureBodyKey = "shootout.findfailedmessage"
            };
            destinationData.AddColumn<string, string>("reason", SFSDataConverter.GetString(data, "shootoutFailed"));
            Service.Get<INavigationController>().NavigateTo(PokerRouter.LobbyDestination, destinationData);
        }

        /// <summary>
        /// The shootout's table (asked as "FindTable"): the round the player is in, round 1 for one not in the shootout.
        /// </summary>
        private void FindShootoutTable(string destination, object data)
        {
            // Joining needs a PokerSession; with no session or another session type nothing is
            // joined, and isJoiningAShootoutTable stays set until the next Ajax success.
            Wellezo.Poker.Smartfox.PokerSession session = this.zoomFeature.session as Wellezo.Poker.Smartfox.PokerSession;
            if (session != null)
            {
                session.JoinShootoutTournament(System.Math.Max(1, this.internalShootoutConfig.userConfig.currentRound));
            }
        }

        /// <summary>
        /// The three names must match RemoveShootoutDestination's, and "FindTable" is the
        /// destination that JoinShootoutRoom navigates to.
        /// </summary>
        private void AddShootoutDestination()
        {
            Service.Get<INavigationController>().AddDestination("FindShootoutTournament", new NavigateDestination(this.FindShootoutTournament));
            Service.Get<INavigationController>().AddDestination("FindShootoutFailed", new NavigateDestination(this.FindTableFailed));
            Service.Get<INavigationController>().AddDestination("FindTable", new NavigateDestination(this.FindShootoutTable));
        }

        private void RemoveShootoutDestination()
        {
            Service.Get<INavigationController>().RemoveDestination("FindShootoutTournament", new NavigateDestination(this.FindShootoutTournament));
            Service.Get<INavigationController>().RemoveDestination("FindShootoutFailed", new NavigateDestination(this.FindTableFailed));
            Service.Get<INavigationController>().RemoveDestination("FindTable", new NavigateDestination(this.FindShootoutTable));
        }
    }


    /// <summary>
    /// Singleton that logs shootout events through CasinoApp's tracking call; round and
    /// tournamentPlace are copied in by ShootoutFeature.HandleSuccess outside a resit and end up in
    /// the species labels. With round "2", the knocked-out view logs "knocked_out_round_2" under
    /// kingdom "plaza/shootout".
    /// </summary>
    public class ShootoutStatTracking : Singleton<ShootoutStatTracking>
    {
        public string round;
        public int tournamentPlace;

        public void TrackKnockedOutBannerView()
        {
            ZTrackAction tracKit = new ZTrackAction
            {
                kingdom = "plaza/shootout",
                family = "feature",
                genus = "view",
                phylum = "shootout",
                species = "knocked_out_round_" + this.round
            };
            CasinoApp.Instance.Trackit(tracKit);
        }

        public void TrackKnockedOutBannerPlayNow()
        {
            ZTrackAction tracKit = new ZTrackAction
            {
                kingdom = "plaza/shootout",
                family = "feature",
                genus = "click",
                phylum = "shootout",
                species = "knocked_out_round_" + this.round + "_play_now"
            };
            CasinoApp.Instance.Trackit(tracKit);
        }

        /// <summary>
        /// The tournament-over events set no kingdom, only family, genus, phylum and a species
        /// carrying the place; place 5 gives "tournament_over_popup_rank_5" for the view and the
        /// same text followed by "_dismiss" or "_play_now" for the clicks.
        /// </summary>
        public void TrackTournamentOverPopupView()
        {
            ZTrackAction tracKit = new ZTrackAction
            {
                family = "feature",
                genus = "view",
                phylum = "shootout",
                species = "tournament_over_popup_rank_" + this.tournamentPlace
            };
            CasinoApp.Instance.Trackit(tracKit);
        }

        public void TrackTournamentOverPopupDismiss()
        {
            ZTrackAction tracKit = new ZTrackAction
            {
                family = "feature",
                genus = "click",
                phylum = "shootout",
                species = "tournament_over_popup_rank_" + this.tournamentPlace + "_dismiss"
            };
            CasinoApp.Instance.Trackit(tracKit);
        }

        public void TrackTournamentOverPopupPlayNow()
        {
            ZTrackAction tracKit = new ZTrackAction
            {
                family = "feature",
                genus = "click",
                phylum = "shootout",
                species = "tournament_over_popup_rank_" + this.tournamentPlace + "_play_now"
            };
            CasinoApp.Instance.Trackit(tracKit);
        }

        /// <summary>
        /// Unlike the other methods, this one takes its kingdom and figures as arguments; round "1"
        /// and place 12 give the species "used_resit_in_round_1_at_place_12".
        /// </summary>
        public void TrackResitSuccess(string kingdom, string tournamentRound, int placeInTournament)
        {
            ZTrackAction tracKit = new ZTrackAction
            {
                kingdom = kingdom,
                family = "feature",
                genus = "success",
                phylum = "shootout",
                species = "used_resit_in_round_" + tournamentRound + "_at_place_" + placeInTournament
            };
            CasinoApp.Instance.Trackit(tracKit);
        }
    }
}
