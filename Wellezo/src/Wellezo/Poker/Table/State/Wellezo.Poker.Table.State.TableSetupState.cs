using Wellezo.Poker.Player;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.SmartFox.Packets.Request;
using Response = Wellezo.Casino.Platform.SmartFox.Packets.Response;
namespace Wellezo.Poker.Table.State {
    
    
    public class TableSetupState : TableState {
        
        public const string Name = "TableSetupState";
        
        private TableState nextState;
        
        private bool receivedSitStructure;
        
        private bool hasReceivedReplayData;

        private ISmartFoxPacket handStart;

		public static event OnTableSetupStateComplete TableSetupStateComplete;

        public delegate void OnTableSetupStateComplete();

        public TableSetupState(TableStateMachine machine) : base(machine) {
            this.AddSupportedCommand(Response.SitStructure.Command, this.OnSitStructure);
            this.AddSupportedCommand(Response.DealHoleCards.Command, this.OnHandStarted);
            this.AddSupportedCommand(Response.TableResponse.Command, this.OnTableState);
        }

        /// <summary>
        /// Asks the server for the table as it stands: who sits where.
        /// </summary>
        public override void OnEnter() {
            Send(new ReplayState());
        }

        public override void OnExit() {
            base.OnExit();
        }

        private bool OnSitStructure(string command, ISmartFoxPacket packet) {
            Response.SitStructure sitStructure = (Response.SitStructure)packet;
            PlayerData[] players = new PlayerData[sitStructure.SeatedPlayers.Count];
            for (int i = 0; i < players.Length; i++) {
                players[i] = new PlayerData(sitStructure.SeatedPlayers[i]);
            }
            this.receivedSitStructure = true;
            this.NotifySitStructure(players);
            // A user the table seats already (its table set up again after a reconnect) gets the table as it stands next.
            if (!this.model.hasUserSeated) {
                this.Complete(this.handStart == null ? null : Response.DealHoleCards.Command, this.handStart);
            }
            return true;
        }

        /// <summary>
        /// The table as it stands, a hand in progress included (the server sends it to a user it puts back
        /// at the table): the table goes on from the hand's street.
        /// </summary>
        private bool OnTableState(string command, ISmartFoxPacket packet) {
            Response.TableResponse table = (Response.TableResponse)packet;
            this.hasReceivedReplayData = true;
            this.NotifyTableState(new PokerTableData(table, this.tableMachine.table.userZid, this.tableMachine.table.config));
            if (table.inProgress) {
                int cards = table.communityCards.Count;
                this.nextState = cards == 0 ? new PreFlopState(this.tableMachine) : cards == 3 ? new FlopState(this.tableMachine) : cards == 4 ? (TableState)new StreetState(this.tableMachine) : new RiverState(this.tableMachine);
            }
            this.Complete(null, null);
            return true;
        }

        /// <summary>
        /// A hand that starts before the sit structure came (its packets routed before the answer to ReplayState) waits
        /// for it: the table moves on with the latest hand once it knows who sits where.
        /// </summary>
        private bool OnHandStarted(string command, ISmartFoxPacket packet) {
            this.hasReceivedReplayData = true;
            this.handStart = packet;
            return true;
        }

        private void Complete(string command, ISmartFoxPacket packet) {
            if (this.nextState == null) {
                this.nextState = new HandSetupState(this.tableMachine);
            }
            if (TableSetupStateComplete != null) {
                TableSetupStateComplete();
            }
            this.MoveTo(this.nextState, command, packet);
        }
    }
}
