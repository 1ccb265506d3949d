using Wellezo.Casino.Unity;
using Wellezo.Poker.Player;
using Wellezo.Poker.Table;

namespace Wellezo.Poker.UI.Screens
{
    /// <summary>
    /// The least and the most the raise slider bets on the user's turn: the minimum and maximum raise of the table's
    /// raise option; 0 when the user is at no table.
    /// </summary>
    public class SliderMinMaxLimits : Behavior
    {
        public long minimum
        {
            get
            {
                PokerTableModel table = PokerTableFeature.CurrentTable;
                return table == null ? 0 : table.minimumRaise;
            }
        }

        public long maximum
        {
            get
            {
                PokerTableModel table = PokerTableFeature.CurrentTable;
                return table == null ? 0 : table.maximumRaise;
            }
        }

        /// <summary>
        /// Whether the maximum is all the user's chips (an all-in) rather than a cap of the table's.
        /// </summary>
        public bool isAllIn
        {
            get
            {
                PokerTableModel table = PokerTableFeature.CurrentTable;
                PlayerData user = table == null ? null : table.GetPlayerAtSeat(table.userSeat);
                return user != null && maximum >= user.tableStack + user.currentBet;
            }
        }
    }
}
