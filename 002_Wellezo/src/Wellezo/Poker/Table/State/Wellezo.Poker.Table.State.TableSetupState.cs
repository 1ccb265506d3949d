using Wellezo.Poker.Player;
namespace Wellezo.Poker.Table.State {
    
    
    public class TableSetupState : TableState {
        
        public const string Name = "TableSetupState";
        
        private TableState nextState;
        
        private bool receivedSitStructure;
        
        private bool hasReceivedReplayData;

		public static event OnTableSetupStateComplete TableSetupStateComplete;

        public delegate void OnTableSetupStateComplete();

        public override void OnExit() {
        }
    }
}
