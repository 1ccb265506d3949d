using Wellezo.Core.Util;

namespace Wellezo.Poker.Table.State
{
	/// <summary>
	/// The popups a table state raises for the user; the table screens that show them are engine assets, so
	/// the request is logged.
	/// </summary>
	public class PopupStateHelper
	{
		public void ShowSittingOutPopupsForInPlayBuyIn(int seatNumber)
		{
			Log.Info("sitting out at seat " + seatNumber + ": in-play buy-in popups");
		}
	}
}
