using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Smartfox.States;
using Wellezo.Poker.Table;

namespace Wellezo.Poker.Unity.Table
{
	/// <summary>
	/// The table's answer to the user sitting in: the table is set up from the joined room, unless the session's
	/// table state (AtTableState) has already set it up from the same join.
	/// </summary>
	public class TableResponses
	{
		public void OnSitDown(JoinOk joinOk)
		{
			PokerTableFeature feature = PokerTableFeature.GetFeature();
			if (feature != null && feature.tableStateMachine == null)
			{
				feature.SetUpTable(new CheckableDictionary(AtTableState.TableData(joinOk, null)));
			}
		}
	}
}
