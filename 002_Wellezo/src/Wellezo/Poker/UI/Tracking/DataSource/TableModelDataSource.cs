using System.Collections.Generic;
using Wellezo.Casino.Unity;
using Wellezo.Casino.UI.StatTracking;
using Wellezo.Casino.Utility;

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
	}
}
