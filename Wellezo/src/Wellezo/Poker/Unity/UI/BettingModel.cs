using Wellezo.Poker.Table;

namespace Wellezo.Poker.Unity.UI
{
    /// <summary>
    /// The betting values of the table the user is at.
    /// </summary>
    public static class BettingModel
    {
        /// <summary>
        /// The fewest chips a player sits in with: the table's minimum buy-in (none away from a table).
        /// </summary>
        public static long SitInBuyInMinimum
        {
            get
            {
                PokerTableFeature feature = PokerTableFeature.GetFeature();
                return feature == null || feature.tableStateMachine == null ? 0 : feature.tableStateMachine.table.config.minimumBuyIn;
            }
        }
    }
}
