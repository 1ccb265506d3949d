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
        }

        public void OnDestroy()
        {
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
        }

        private void DealerSeatChanged(int seat)
        {
        }
    }
}
