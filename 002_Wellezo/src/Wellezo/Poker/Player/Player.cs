using Wellezo.Casino;
using Wellezo.Casino.Auth;
using Wellezo.Poker.Table;

namespace Wellezo.Poker.Player
{
    /// <summary>The user as a player: the table room it is in, the running table feature's table, if any.</summary>
    public class Player
    {
        private readonly UserData userData;

        public Player(UserData userData)
        {
            this.userData = userData;
        }

        public string zid
        {
            get { return this.userData == null ? null : this.userData.zid; }
        }

        public PokerTableModel Table
        {
            get
            {
                PokerTableFeature feature = CasinoApp.Instance.features.GetFeature<PokerTableFeature>();
                return feature == null || feature.tableStateMachine == null ? null : feature.tableStateMachine.table;
            }
        }

        public bool isInRoom
        {
            get { return this.Table != null; }
        }

        public string currentTableGuid
        {
            get { return this.isInRoom ? this.Table.tableGuid : null; }
        }
    }
}
