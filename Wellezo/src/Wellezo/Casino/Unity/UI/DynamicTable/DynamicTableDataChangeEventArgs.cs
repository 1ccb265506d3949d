using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity.UI.DynamicTable
{
	public class DynamicTableDataChangeEventArgs
	{
		/// <summary>
		/// What a cell's body reports when it is tapped: the kind of thing and its name.
		/// </summary>
		public class DynamicTableCellTrackingDataModificationArgs
		{
			public TrackingData.ActionClassification ActionClassification;
			public string ActionName;
		}
	}

	public abstract partial class DynamicTableDataSource
	{
		/// <summary>
		/// Set while a table is built: the tracking data of the cells' bodies.
		/// </summary>
		public System.Func<DynamicTableDataChangeEventArgs.DynamicTableCellTrackingDataModificationArgs> ModifyCellBodyTrackingData;
	}
}
