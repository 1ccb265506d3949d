/*
 * Finds a Sit'n'Go tournament at a chosen stake. The fee, game speed, blinds and player count are
 * loaded from config and saved player preferences, or from config defaults when the caller asks to
 * override preferences, and are then sent as a join through the poker session. Three navigation
 * destinations lead here: the find request, the table selector popup and the failure route back to
 * the lobby. Before each find, a config lever picks how table prizes are shown, and a JoinOk
 * handler is hooked that unhooks itself on the join reply.
 */
using UnityEngine;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.SmartFox.Packets;
using Wellezo.Casino.Platform.SmartFox.Packets.Request;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Zoom;
using Wellezo.Poker;
using Wellezo.Poker.Lobby;
using Wellezo.Poker.Navigation;
using Wellezo.Poker.Smartfox;
using Wellezo.Dravalin.Service.Dlc;
using PlayedQuickTablePacket = Wellezo.Casino.Platform.SmartFox.Packets.Response.JoinOk;

namespace Wellezo.Poker.Features.SitNGo
{
    [CasinoFeature(Name)]
    public partial class SitNGoFeature : InstantFeature
    {
        public const string Name = "SitNGoFeature";
        public const string Channel = "SitNGo";
        public const string FindSitNGoDestinationName = "FindSitNGoTournament";
        public const string SelectorDestinationName = "SitNGoTableSelector";
        public const string FindFailureDestinationName = "FindSitNGoFailed";
        public const string TableSelectorPopupName = "SitNGoTableSelectorPopup";
        public const string FirstPrizeLeverName = "feature.UnifiedClient.SitNGoPrizeDistribution";
        public const float PercentageOfChipStackToUseAsMinimumBuyIn = 0.5f;
        public const string TableStakeType = "sitngo";

        private const string DefaultFailureReason = "sitngoFailed";

        public long minimumBuyIn;

        private long internalTournamentFee;
        private long internalFirstPlacePrize;
        private TableSelectorConfig.GameSpeed internalGameSpeed;
        private long internalSmallBlind;
        private long internalBigBlind;
        private int internalPlayerCount;
        private string ztrackKingdom;
        private int placeAtStartOfResit;
        private bool isTrackingResit;

        public long tournamentFee
        {
            get { return this.internalTournamentFee; }
            set { this.internalTournamentFee = value; }
        }

        public long firstPlacePrize
        {
            get { return this.internalFirstPlacePrize; }
            set { this.internalFirstPlacePrize = value; }
        }

        public TableSelectorConfig.GameSpeed gameSpeed
        {
            get { return this.internalGameSpeed; }
            set { this.internalGameSpeed = value; }
        }

        public long smallBlind
        {
            get { return this.internalSmallBlind; }
            set { this.internalSmallBlind = value; }
        }

        public long bigBlind
        {
            get { return this.internalBigBlind; }
            set { this.internalBigBlind = value; }
        }

        public int playerCount
        {
            get { return this.internalPlayerCount; }
            set { this.internalPlayerCount = value; }
        }

        /// <summary>
        /// True after LoadPreferences and false after UseDefaultTableStake; SavePreferences writes
        /// to PlayerPrefs only while it is false.
        /// </summary>
        public bool usingDefaultValues
        {
            private set;
            get;
        }

        /// <summary>
        /// Handler of "FindSitNGoTournament": sets the prize mode and loads the stake, replaces the
        /// stake with config defaults when data carries a non-empty "overridePrefs", and then sends
        /// the join.
        /// </summary>
        public void FindSitNGoTournament(string destination, object data)
        {
            SitNGoPrizeDistributions showPrizeType = SitNGoPrizeDistributions.DYNAMIC;
            // "static" and "dynamic" pick their own modes, while "none", any other value or a
            // missing lever give NONE, so the DYNAMIC set above is always overwritten.
            switch (this.zoomFeature.GetGameConfigVariable("feature.UnifiedClient.SitNGoPrizeDistribution"))
            {
                case "static":
                    showPrizeType = SitNGoPrizeDistributions.STATIC;
                    break;
                case "dynamic":
                    showPrizeType = SitNGoPrizeDistributions.DYNAMIC;
                    break;
                case "none":
                default:
                    showPrizeType = SitNGoPrizeDistributions.NONE;
                    break;
            }
            TablePrizeDlc.SetTablePrizeMode(showPrizeType);
            this.LoadPreferences();
            // Null data keeps the stake loaded from preferences.
            if (data != null)
            {
                string privateConfigKeyExists = StringUtils.GetString<string>(data, "overridePrefs");
                if (!string.IsNullOrEmpty(privateConfigKeyExists))
                {
                    this.UseDefaultTableStake();
                }
            }
            this.FindSitNGoTournament();
        }

        /// <summary>
        /// Handler of "SitNGoTableSelector": loads the stake, turns on UsePrivateConfig, and then
        /// opens the selector popup.
        /// </summary>
        public void ShowSitNGoTableSelector(string destination, object data)
        {
            this.LoadPreferences();
            this.UsePrivateConfig = true;
            this.ShowTableSelector();
        }

        /// <summary>
        /// These names must match the ones in RemoveSitNGoDestinations so that Dispose removes
        /// them.
        /// </summary>
        private void AddSitNGoDestinations()
        {
            Service.Get<INavigationController>().AddDestination("FindSitNGoTournament", new NavigateDestination(this.FindSitNGoTournament));
            Service.Get<INavigationController>().AddDestination("SitNGoTableSelector", new NavigateDestination(this.ShowSitNGoTableSelector));
            Service.Get<INavigationController>().AddDestination("FindSitNGoFailed", new NavigateDestination(this.FindTableFailed));
        }

        private void RemoveSitNGoDestinations()
        {
            Service.Get<INavigationController>().RemoveDestination("FindSitNGoTournament", new NavigateDestination(this.FindSitNGoTournament));
            Service.Get<INavigationController>().RemoveDestination("SitNGoTableSelector", new NavigateDestination(this.ShowSitNGoTableSelector));
            Service.Get<INavigationController>().RemoveDestination("FindSitNGoFailed", new NavigateDestination(this.FindTableFailed));
        }

        /// <summary>
        /// Sends the join at the current stake; the SitNGoRequest only carries the values into
        /// JoinSitNGoTournament, with null as its fourth argument. The fee and blinds are cast from
        /// long to int, which in unchecked C# keeps the low 32 bits, so values beyond the int range
        /// wrap.
        /// </summary>
        private void FindSitNGoTournament()
        {
            SitNGoRequest packet = new SitNGoRequest
            {
                Fee = (int)this.internalTournamentFee,
                SmallBlind = (int)this.internalSmallBlind,
                BigBlind = (int)this.internalBigBlind,
                PlayerCount = this.internalPlayerCount
            };
            PokerSession session = this.zoomFeature.session as PokerSession;
            if (session != null)
            {
                // Hooked before the join so the handler is already in place when the JoinOk reply
                // arrives; without a PokerSession nothing is hooked or sent.
                session.AddResponseHandler(JoinOk.Command, new SmartfoxSession.ResponseHandler(this.OnJoinSitNGoTableZTrack));
                session.JoinSitNGoTournament(packet.PlayerCount, packet.SmallBlind, packet.BigBlind, null, packet.Fee);
            }
        }

        /// <summary>
        /// Handler of "FindSitNGoFailed": returns to the lobby with the Sit'n'Go failure keys and a
        /// reason from data, with "sitngoFailed" passed as the fallback.
        /// </summary>
        private void FindTableFailed(string destination, object data)
        {
            NavigationDestinationData destinationData = new NavigationDestinationData
            {
                genericFailureTitleKey = "sitngo.findfailedtitle",
                genericFailureBodyKey = "sitngo.findfailedmessage"
            };
            destinationData.AddColumn<string, string>("reason", SFSDataConverter.GetString(data, "sitngoFailed"));
            Service.Get<INavigationController>().NavigateTo(PokerRouter.LobbyDestination, destinationData);
        }

        /// <summary>
        /// Unhooks itself on the first JoinOk packet, so each join adds one handler and removes
        /// one, while other packets leave it hooked. It removes itself from whichever session is
        /// active at that moment.
        /// </summary>
        private void OnJoinSitNGoTableZTrack(string commandName, ISmartFoxPacket packet)
        {
            if (packet is PlayedQuickTablePacket)
            {
                this.zoomFeature.session.RemoveResponseHandler(JoinOk.Command, new SmartfoxSession.ResponseHandler(this.OnJoinSitNGoTableZTrack));
            }
        }

        /// <summary>
        /// Opens the table selector popup; the load callback does nothing.
        /// </summary>
        private void ShowTableSelector()
        {
            PopupFactory.Instance.CreatePopup(TableSelectorPopupName, delegate(GameObject popup) { });
        }

        /// <summary>
        /// Removes the destinations whatever the value of isDisposing.
        /// </summary>
        protected override void Dispose(bool isDisposing)
        {
            this.RemoveSitNGoDestinations();
        }

        /// <summary>
        /// Loads the stake for a find. Config values win for the blinds, with PlayerPrefs as the
        /// fallback: a config without a small blind and a saved value of 50 give 50, and neither
        /// gives 3. The fee and player count come only from PlayerPrefs, with defaults 10 and 9.
        /// </summary>
        private void LoadPreferences()
        {
            this.ztrackKingdom = Service.Get<INavigationController>().activeNavState.currentState;
            this.tournamentFee = PlayerPrefs.GetInt(TableSelectorConfig.SitNGoFeeKey, 10);
            // The config speed, read with 0x7fff as its fallback, is kept only if
            // InternalGameSpeedValueValid accepts it; otherwise the saved speed is taken, with
            // default 2.
            TableSelectorConfig.GameSpeed gameSpeed = (TableSelectorConfig.GameSpeed)this.zoomFeature.GetGameConfigVariableAsInt("meta.sitngotable.default.config.speed", 0x7fff);
            if (TableSelectorConfig.InternalGameSpeedValueValid(gameSpeed))
            {
                this.internalGameSpeed = gameSpeed;
            }
            else
            {
                this.internalGameSpeed = (TableSelectorConfig.GameSpeed)PlayerPrefs.GetInt(TableSelectorConfig.SitNGoGameSpeedKey, 2);
            }
            this.smallBlind = this.zoomFeature.GetGameConfigVariableAsInt("meta.sitngotable.default.config.smallBlind", PlayerPrefs.GetInt(TableSelectorConfig.SitNGoSmallBlindKey, 3));
            this.bigBlind = this.zoomFeature.GetGameConfigVariableAsInt("meta.sitngotable.default.config.bigBlind", PlayerPrefs.GetInt(TableSelectorConfig.SitNGoBigBlindKey, 6));
            this.playerCount = PlayerPrefs.GetInt(TableSelectorConfig.SitNGoPlayerCountKey, 9);
            // The first-place prize is computed last, after the fee, blinds and player count are
            // set.
            this.firstPlacePrize = this.PrizeOfPlace(1);
            this.usingDefaultValues = true;
        }

        /// <summary>
        /// Replaces the whole stake with config values, each with its own default (fee 10, speed
        /// 2147, blinds 3 and 6, player count 9); unlike in LoadPreferences, the speed is not
        /// validated. Clearing usingDefaultValues lets SavePreferences store this stake.
        /// </summary>
        private void UseDefaultTableStake()
        {
            this.usingDefaultValues = false;
            this.tournamentFee = this.zoomFeature.GetGameConfigVariableAsInt("meta.sitngotable.config.tournamentFee", 10);
            this.gameSpeed = (TableSelectorConfig.GameSpeed)this.zoomFeature.GetGameConfigVariableAsInt("meta.sitngotable.config.speed", 2147);
            this.smallBlind = this.zoomFeature.GetGameConfigVariableAsInt("meta.sitngotable.config.smallBlind", 3);
            this.bigBlind = this.zoomFeature.GetGameConfigVariableAsInt("meta.sitngotable.config.bigBlind", 6);
            this.playerCount = this.zoomFeature.GetGameConfigVariableAsInt("meta.sitngotable.config.playerCount", 9);
            this.firstPlacePrize = this.PrizeOfPlace(1);
        }

        /// <summary>
        /// Writes the stake to the same PlayerPrefs keys that LoadPreferences reads, only while
        /// usingDefaultValues is false; long values are cast to int.
        /// </summary>
        private void SavePreferences()
        {
            if (!this.usingDefaultValues)
            {
                PlayerPrefs.SetInt(TableSelectorConfig.SitNGoFeeKey, (int)this.tournamentFee);
                PlayerPrefs.SetInt(TableSelectorConfig.SitNGoGameSpeedKey, (int)this.gameSpeed);
                PlayerPrefs.SetInt(TableSelectorConfig.SitNGoSmallBlindKey, (int)this.smallBlind);
                PlayerPrefs.SetInt(TableSelectorConfig.SitNGoBigBlindKey, (int)this.bigBlind);
                PlayerPrefs.SetInt(TableSelectorConfig.SitNGoPlayerCountKey, this.playerCount);
            }
        }
    }
}
