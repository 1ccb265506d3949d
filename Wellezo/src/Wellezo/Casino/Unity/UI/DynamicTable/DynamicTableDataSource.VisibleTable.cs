using System.Collections.Generic;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity.UI.DynamicTable
{
    public abstract partial class DynamicTableDataSource
    {
		private VisibleTable table;

		/// <summary>
		/// The rows this data source last handed its table view.
		/// </summary>
		protected VisibleTable visibleTable
		{
			get { return table ?? (table = new VisibleTable(this)); }
		}

		/// <summary>
		/// Shows the rows in cells of the named prefab, the first cell nudged by the given amount; the first build
		/// tells the listeners that the source is initialized.
		/// </summary>
		protected void RebuildTable<T>(string cellPrefabName, float firstCellPositionNudge, List<CheckableDictionary> rows, float cellBufferRatio) where T : DynamicTableDataSource
		{
			bool initialized = visibleTable.isBuilt;
			visibleTable.RebuildTable(cellPrefabName, firstCellPositionNudge, rows, cellBufferRatio);
			if (!initialized)
			{
				NotifyInitialized();
			}
		}

		/// <summary>
		/// Takes all rows out of the table.
		/// </summary>
		protected void ClearAllItems()
		{
			visibleTable.rows.Clear();
			NotifyShouldRefresh();
		}
    }

	/// <summary>
	/// The rows a data source shows in its table view, with the cell prefab, the first cell's nudge and the cell
	/// buffer ratio it was built with; each change tells the view to show the rows again.
	/// </summary>
	public class VisibleTable
	{
		private readonly DynamicTableDataSource dataSource;

		public readonly List<CheckableDictionary> rows = new List<CheckableDictionary>();
		public string cellPrefabName;
		public float firstCellPositionNudge;
		public float startingVerticalOffset;
		public float cellBufferRatio;
		public bool isBuilt;

		public VisibleTable(DynamicTableDataSource dataSource)
		{
			this.dataSource = dataSource;
		}

		public void RebuildTable(string cellPrefabName, float firstCellPositionNudge, List<CheckableDictionary> rows, float cellBufferRatio)
		{
			this.cellPrefabName = cellPrefabName;
			this.firstCellPositionNudge = firstCellPositionNudge;
			this.cellBufferRatio = cellBufferRatio;
			this.rows.Clear();
			this.rows.AddRange(rows);
			this.isBuilt = true;
			dataSource.NotifyShouldRefresh(true);
		}

		/// <summary>
		/// The rows from first to last changed in place: the view shows them again.
		/// </summary>
		public void ReplaceDataSourceWithRanges(int section, int first, int last)
		{
			dataSource.NotifyShouldRefresh();
		}

		public void DeleteItemsAtIndexRange(int first, int last)
		{
			rows.RemoveRange(first, last - first + 1);
			dataSource.NotifyShouldRefresh();
		}

		public void RefreshAllCells()
		{
			dataSource.NotifyShouldRefresh();
		}
	}
}
