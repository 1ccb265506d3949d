using Wellezo.Casino;
using Wellezo.Casino.Auth;
using System.Collections.Generic;
using Wellezo.Poker.Table;
using Wellezo.Poker.Table.State;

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

        public bool HasSeat()
        {
            return this.isInRoom && this.Table.hasUserSeated;
        }

        /// <summary>The chips in front of the player at its table (none without a seat).</summary>
        public long Chips
        {
            get { return this.HasSeat() ? this.Table.GetPlayerAtSeat(this.Table.userSeat).tableStack : 0; }
        }

        private static readonly Dictionary<TableState.PlayerStoodHandler, TableState.PlayerStoodHandler> stoodHandlers = new Dictionary<TableState.PlayerStoodHandler, TableState.PlayerStoodHandler>();

        /// <summary>The player stood up from its seat.</summary>
        public event TableState.PlayerStoodHandler Stood
        {
            add
            {
                string me = this.zid;
                TableState.PlayerStoodHandler own = player => { if (player.zid == me) value(player); };
                stoodHandlers[value] = own;
                TableState.PlayerStoodUp += own;
            }
            remove
            {
                TableState.PlayerStoodHandler own;
                if (stoodHandlers.TryGetValue(value, out own))
                {
                    stoodHandlers.Remove(value);
                    TableState.PlayerStoodUp -= own;
                }
            }
        }
    }
}
