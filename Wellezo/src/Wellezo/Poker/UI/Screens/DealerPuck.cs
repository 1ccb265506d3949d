/*
 * Moves the dealer puck to the dealer's seat through its PlayMaker FSM. Start subscribes to
 * TableState's dealer-seat event and places the puck at once if a hand is in progress; OnDestroy
 * unsubscribes.
 */
using Wellezo.Casino;
using Wellezo.Poker.Table;
using Wellezo.Poker.Table.State;

namespace Wellezo.Poker.UI.Screens
{
    public class DealerPuck : SeatNumberListener
    {
        public const string DealerPuckAnchorId = "dealer";

        public PlayMakerFSM fsm;

        private SeatManager seatManager;
        private int seatNumber;

        public void Start()
        {
            TableState.DealerSeatChanged += this.DealerSeatChanged;
            this.SetDealerSeatFromTableModel();
        }

        public void OnDestroy()
        {
            // TableState.DealerSeatChanged is static, so without this a destroyed puck would still
            // be called.
            TableState.DealerSeatChanged -= this.DealerSeatChanged;
        }

        public override void SetSeatNumber(int seatNumber)
        {
            this.seatNumber = seatNumber;
        }

        public override void SetSeatManager(SeatManager manager)
        {
            seatManager = manager;
        }

        public void SetDealerSeatFromTableModel()
        {
            PokerTableFeature table = CasinoApp.Instance.features.GetFeature<PokerTableFeature>();
            if (table != null && table.tableStateMachine != null && table.tableStateMachine.table.isHandInProgress)
            {
                // Between hands nothing is sent; the puck waits for the next event.
                this.DealerSeatChanged(table.tableStateMachine.table.dealerSeat);
            }
        }

        /// <summary>
        /// Moves the puck to the dealer's seat: the seat number (from 1) goes to the puck's FSM, which moves it.
        /// </summary>
        private void DealerSeatChanged(int seat)
        {
            // The table counts seats from 0 and the FSM from 1: seat 0 becomes 1.
            this.seatNumber = seat + 1;
            if (this.fsm != null)
            {
                this.fsm.FsmVariables.SetVariable<int>(FSMVariableKeys.SeatNumber, this.seatNumber);
                this.fsm.SendEvent(FSMEvents.DealerSeatChanged);
            }
        }
    }
}
