using UnityEngine;

namespace Wellezo.Casino.Unity.UI.DynamicTable
{
    public abstract partial class DynamicTableDataSource
    {
		/// <summary>
		/// The object whose children are the table's cells: the view makes them in the source's scroll view.
		/// </summary>
		protected Component uiTable
		{
			get { return GetScrollView(); }
		}

		/// <summary>
		/// The source's data is (re)loaded: the table view shows it again from its rows.
		/// </summary>
		protected void InitializeDataSource()
		{
			NotifyShouldRefresh(true);
		}

		/// <summary>
		/// Tells the listeners that the source has its data for the first time.
		/// </summary>
		protected void NotifyInitialized()
		{
			FireInitializedEvent();
		}

		/// <summary>
		/// The index into the source's own collection for a cell index the table view hands it: the view
		/// selects cells by their data index, which is the row of the source's data.
		/// </summary>
		protected int GetApplicationCellIndex(int cellIndex)
		{
			return cellIndex;
		}
    }
}
