using Wellezo.Poker.Player;
using Wellezo.Poker.Table;

namespace Wellezo.Casino.Unity.Playmaker
{
	/// <summary>
	/// What the poker actions read: the table the player sits at and its seats.
	/// </summary>
	public static class PlaymakerHelper
	{
		public static PokerTableModel GetPokerTableModel()
		{
			PokerTableFeature feature = CasinoApp.Instance.features.GetFeature<PokerTableFeature>();
			return feature != null ? feature.tableStateMachine.table : null;
		}

		public static TableConfiguration GetPokerTableConfiguration()
		{
			PokerTableModel table = GetPokerTableModel();
			return table != null ? table.config : null;
		}

		public static PlayerData GetPlayerFromSeat(int seatNumber)
		{
			PokerTableModel table = GetPokerTableModel();
			return table != null ? table.GetPlayerAtSeat(seatNumber) : null;
		}
	}
}
