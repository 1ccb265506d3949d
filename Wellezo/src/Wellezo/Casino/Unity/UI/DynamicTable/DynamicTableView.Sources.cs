using UnityEngine;

namespace Wellezo.Casino.Unity.UI.DynamicTable
{
	/// <summary>
	/// Switching the table between data sources: the table is built anew from the current source.
	/// </summary>
	public partial class DynamicTableView
	{
		/// <summary>
		/// The source the table shows; a new one takes the old one's place and its events.
		/// </summary>
		public DynamicTableDataSource CurrentDataSource
		{
			get { return dataSource; }
			set
			{
				if (dataSource != null)
				{
					UnregisterTableEvents(dataSource);
					dataSource.dataSourceInitialized -= HandleDataRefresh;
				}
				dataSource = value;
				if (dataSource != null)
				{
					RegisterTableEvents(dataSource);
					dataSource.dataSourceInitialized += HandleDataRefresh;
				}
			}
		}

		/// <summary>
		/// Asks the current source for its rows again.
		/// </summary>
		public void ResetDataSource()
		{
			if (dataSource != null)
			{
				dataSource.NotifyShouldRefresh();
			}
		}

		/// <summary>
		/// Drops the cells and builds the table from the current source's rows.
		/// </summary>
		public void ResetTable()
		{
			if (cells != null)
			{
				foreach (DynamicTableCell cell in cells)
				{
					if (cell != null)
					{
						UnregisterCellEvents(cell);
						Object.Destroy(cell.gameObject);
					}
				}
			}
			cells = null;
			isInitializing = false;
			InitializeTable();
		}

		/// <summary>
		/// Scrolls the table of tabs to the tab of the index.
		/// </summary>
		public void ScrollToTab(int tabIndex)
		{
			GoToIndex(tabIndex, null);
		}
	}
}
