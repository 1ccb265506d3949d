using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.UI.StatTracking;
using System.Collections.Generic;
using Wellezo.Casino;
using Wellezo.Poker.Table;

namespace Wellezo.Poker.UI.Tracking.DataSource
{
	public class TableConfigurationDataSource  : DataSourceProvider
	{
		// private constants
		private const string NoTableFeature = "Table feature is null";
		private const string NoTableModel = "Table model is null";
		private const string NoTableConfiguration = "Table configuration is null";
		
		private static Dictionary<string, int> log = new Dictionary<string, int>();

		/// <summary>
		/// The value of the configuration's property of that name, for the table the player is at.
		/// </summary>
		public override string GetValueAsString(string propertyName)
		{
			PokerTableModel tableModel = TableModelDataSource.FindTableModel(log);
			if (tableModel == null)
			{
				return string.Empty;
			}
			if (tableModel.config == null)
			{
				return LogMissing(log, NoTableConfiguration);
			}
			return GetMemberValueAsString(tableModel.config, propertyName);
		}
	}
}
