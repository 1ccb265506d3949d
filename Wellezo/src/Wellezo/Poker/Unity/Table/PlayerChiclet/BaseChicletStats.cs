using Wellezo.Casino.Unity;
using Wellezo.Poker.Player;
using Wellezo.Casino;
using Wellezo.Poker.Table;
using Wellezo.Poker.UI.Screens;

namespace Wellezo.Poker.Unity.Table.PlayerChiclet
{
    public abstract class BaseChicletStats : Behavior
    {
        protected BaseChicletStats()
        {
        }

        /// <summary>
        /// Displays the stats of the player in the given seat
        /// Seat number is the seat number from right to left starting at 1
        /// Negative seat numbers indicate the seat is not set
        /// </summary>
        /// <param name="seatNumber">Seat number of the player</param>
        public void DisplayStats(int seatNumber)
        {
            PokerTableFeature table = CasinoApp.Instance.features.GetFeature<PokerTableFeature>();
            PlayerData player = seatNumber > 0 && table != null && table.tableStateMachine != null ? table.tableStateMachine.table.GetPlayerAtSeat(SeatManager.TableSeat(seatNumber)) : null;
            if (player != null)
            {
                this.UpdateStats(player);
            }
        }

        /// <summary>
        /// Update the stats (level, name, tier) from the provided player's data
        /// </summary>
        /// <param name="player">Player.</param>
        protected abstract void UpdateStats(PlayerData player);
    }
}
