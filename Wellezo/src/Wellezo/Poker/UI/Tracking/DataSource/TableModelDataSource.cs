using System.Collections.Generic;
using Wellezo.Casino.Unity;
using Wellezo.Casino.UI.StatTracking;
using Wellezo.Casino.Utility;
using Wellezo.Casino;
using Wellezo.Poker.Table;

namespace Wellezo.Poker.UI.Tracking.DataSource
{
	/// <summary>
	/// Data source for tracking table sizes related analytics 
	/// </summary>
	public class TableModelDataSource : DataSourceProvider
	{
		// private constants
		private const string NoTableFeature = "Table feature is null";
		private const string NoTableModel = "Table model is null";
		
		private static Dictionary<string, int> log = new Dictionary<string, int>();

		/// <summary>
		/// The value of the player's table model's property of that name.
		/// </summary>
		public override string GetValueAsString(string propertyName)
		{
			PokerTableModel tableModel = FindTableModel(log);
			return tableModel != null ? GetMemberValueAsString(tableModel, propertyName) : string.Empty;
		}

		/// <summary>
		/// The table the player is at; null (logged once in the given log) when there is none.
		/// </summary>
		internal static PokerTableModel FindTableModel(Dictionary<string, int> log)
		{
			PokerTableFeature tableFeature = CasinoApp.Instance.features.GetFeature<PokerTableFeature>();
			if (tableFeature == null)
			{
				LogMissing(log, NoTableFeature);
				return null;
			}
			if (tableFeature.tableStateMachine.table == null)
			{
				LogMissing(log, NoTableModel);
			}
			return tableFeature.tableStateMachine.table;
		}
	}
}
