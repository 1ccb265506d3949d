using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.UI.StatTracking;
using System.Collections.Generic;

namespace Wellezo.Poker.UI.Tracking.DataSource
{
	public class TableConfigurationDataSource  : DataSourceProvider
	{
		// private constants
		private const string NoTableFeature = "Table feature is null";
		private const string NoTableModel = "Table model is null";
		private const string NoTableConfiguration = "Table configuration is null";
		
		private static Dictionary<string, int> log = new Dictionary<string, int>();
	}
}
