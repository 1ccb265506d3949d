/*
 * Seats the player once the table screen is ready and handles every sit-in answer. Start chains
 * feature requests: server configuration first, then the poker table feature, which registers
 * OnJoinOk for the SitIn command and hooks the disconnect manager's reconnect event. ScreenLoaded
 * lifts the gate and sends the join, waiting first on zoom join meta data when the table has a
 * join URL. A reassigned chair under unreachable protection triggers a new join with modal input
 * blocked. A new Smartfox session re-registers the SitIn handler.
 */
using UnityEngine;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.SmartFox.Packets;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Utility;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Poker.Features.Zoom;
using Wellezo.Poker.Player;
using Wellezo.Poker.Table;
using Wellezo.Casino;
using TableFeature = Wellezo.Poker.Table.PokerTableFeature;
using JoinOkPacket = Wellezo.Casino.Platform.SmartFox.Packets.Response.JoinOk;
using UnreachableMessages = Wellezo.Casino.Platform.SmartFox.Packets.Response.UserUnderUnreachableProtect;

namespace Wellezo.Poker.Unity.Table
{
    public class SitAtTableOnStart : Behavior
    {
        public const int AnyAvailableSeat = -1;
        
        public IScreen myScreen;
        private PokerTableFeature pokerTableFeature;
        /// <summary>
        /// Gates SitAtTable, so no join is sent until ScreenLoaded has been called.
        /// </summary>
        private bool screenLoaded = false;
        /// <summary>
        /// Receives the sit-down for each reachable join answer handled here.
        /// </summary>
        private TableResponses tableResponseHandler = new TableResponses();

        private void Start()
        {
            // The table feature is requested only from this callback, so the SitIn handler is
            // registered after both features have been reported.
            CasinoApp.Instance.features.GetFeatureSafe<ServerConfigurationFeature>(OnTableFeatureLoaded);

            // Listen for new Smartfox Session; when we're reconnected we usually want to sit at the table again
            SmartfoxConnectionManager.Instance.newActiveSession += OnNewSmartfoxSession;
            Wellezo.Poker.Table.State.TableState.PlayerUnderUnreachableProtect += OnPlayerUnderUnreachableProtect;
        }

        private void OnTableFeatureLoaded(Feature feature, string name, bool successful)
        {
            // This runs whether or not the server configuration feature loaded; the successful
            // flag is not read.
            if (cachedComponent != null)
            {
                cachedComponent.enabled = true;
            }

            CasinoApp.Instance.features.GetFeatureSafe<PokerTableFeature>(OnShootoutFeatureLoaded);
        }

        private void OnShootoutFeatureLoaded(Feature feature, string name, bool successful)
        {
            pokerTableFeature = (PokerTableFeature)feature;
            // Every SitIn answer from the table feature goes to OnJoinOk, which handles it the
            // same way as a reconnect after unreachable protection.
            pokerTableFeature.RegisterCommand(ResponseCommands.SitInCommand, this.OnJoinOk);
            // Both paths, a SitIn packet and the disconnect manager's reconnect event, end in
            // OnReconnectAfterUnreachableProtect.
            CasinoApp.Instance.features.GetFeatureSafe<PokerTableDisconnectManager>((manager, managerName, loaded) => ((PokerTableDisconnectManager)manager).UnreachableProtectTableReconnected += OnReconnectAfterUnreachableProtect);
        }

        private void OnDestroy()
        {
            // pokerTableFeature is still null if the table feature callback never ran, and then
            // there is nothing to unregister.
            if (pokerTableFeature != null)
            {
                pokerTableFeature.UnregisterCommand(ResponseCommands.SitInCommand, this.OnJoinOk);
            }

            SmartfoxConnectionManager.Instance.newActiveSession -= OnNewSmartfoxSession;
            Wellezo.Poker.Table.State.TableState.PlayerUnderUnreachableProtect -= OnPlayerUnderUnreachableProtect;
        }

        /// <summary>
        /// Called from outside once the screen is ready; it opens the screenLoaded gate and starts
        /// the join.
        /// </summary>
        public void ScreenLoaded()
        {
            screenLoaded = true;
            SitAtTable();
        }

        #region Packet handlers

        void OnJoinOk(string commandKey, ISmartFoxPacket packet)
        {
            // The packet is cast to a JoinOk answer; the reconnect info built from it carries the
            // reachable flag and the join answer.
            UnreachableProtectTableReconnectInfo reconnectInfo = new UnreachableProtectTableReconnectInfo((JoinOkPacket)packet);
            OnReconnectAfterUnreachableProtect(reconnectInfo);
        }

        void OnReconnectAfterUnreachableProtect(UnreachableProtectTableReconnectInfo reconnectInfo)
        {
            // Only a reachable result reaches the sit-down handling; an unreachable one is dropped
            // here.
            if (reconnectInfo.reachable)
            {
                tableResponseHandler.OnSitDown(reconnectInfo.joinOk);
            }
        }

        private void OnPlayerUnderUnreachableProtect(PlayerData player, UnreachableMessages.Reason reason)
        {
            // Only the CHAIR_REASSIGNED reason leads to a new join; every other reason is ignored.
            if (reason == UnreachableMessages.Reason.CHAIR_REASSIGNED)
                ReSitAtTableAfterUP();
        }

        #endregion

        void ReSitAtTableAfterUP()
        {
            TableFeature tableFeature = CasinoApp.Instance.features.GetFeature<TableFeature>();

            // Modal input stays blocked for this component until the SitIn success command arrives
            // and the delegate below unblocks it.
            ApplicationMonoBehaviour.modalStackController.BlockRequestForModalInput(this);

            // revert back to joining a table, don't pass on the table guid from reconnect info
            tableFeature.SendJoin();
            tableFeature.RegisterSuccessCommand(ResponseCommands.SitInCommand, delegate(string commandKey, ISmartFoxPacket packet)
            {
                ApplicationMonoBehaviour.modalStackController.UnblockRequestForModalInput(this);
            });
        }

        /// <summary>
        /// Tell all other components that we're ready to start playing.
        /// </summary>
        void SitAtTable()
        {
            // Before ScreenLoaded has run, nothing is sent.
            if (!screenLoaded)
            {
                return;
            }
            
            TableFeature tableFeature = CasinoApp.Instance.features.GetFeature<TableFeature>();
            // With a join URL, the join waits on the zoom feature: a one-shot callback sends the
            // join and unregisters itself, and the join meta request is sent after it is in place.
            // Without a URL, the join goes out at once.
            if(tableFeature.HasJoinUrl()){
                
                PokerZoomFeature zoomFeature = CasinoApp.Instance.features.GetFeature<PokerZoomFeature>();
                zoomFeature.RegisterJoinScreenrefeshCommand(() => {
                    tableFeature.SendJoin();
                    zoomFeature.UnregisterJoinScreenrefeshCommand();
                });
                
                zoomFeature.SendGetJoinMetaRequest();

            }else{
                tableFeature.SendJoin();
            }

        }

        void OnNewSmartfoxSession(SmartfoxSession oldSession, SmartfoxSession newSession)
        {
            // The check keeps OnJoinOk from being registered a second time when the handler is
            // still in place.
            if (!pokerTableFeature.CommandRegistered(ResponseCommands.SitInCommand, this.OnJoinOk))
            {
                pokerTableFeature.RegisterCommand(ResponseCommands.SitInCommand, this.OnJoinOk);
            }
        }
    }
}
