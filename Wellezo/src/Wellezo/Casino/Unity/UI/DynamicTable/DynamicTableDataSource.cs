using System.Collections.Generic;
using Wellezo.Casino.Utility;
using UnityEngine;

namespace Wellezo.Casino.Unity.UI.DynamicTable
{
    public abstract partial class DynamicTableDataSource : DynamicViewDataSource
    {
		/// <summary>
		/// The selected cell key, which can be used to indicate
		/// whether a cell is selected.
		/// </summary>
		public const string SelectedCellKey = "selected";

		/// <summary>
		/// Return a row of data to the table view at the given index.
		/// </summary>
		/// <returns>The table cell using the given index.</returns>
		/// <param name="index">The index of the row.</param>
		public abstract CheckableDictionary GetTableCellDataAtIndex(int index);

		/// <summary>
		/// Determines how many cells live in the table view.
		/// </summary>
		/// <returns>The cell count.</returns>
		public abstract int GetCellCount();

		/// <summary>
		/// Determines the type of cell to create.
		/// </summary>
		/// <returns>The cell prefab name.</returns>
		public abstract string GetCellPrefabName();

		/// <summary>
		/// Retrieves the scrollview from the data source, which will be
		/// used to construct the scrollview that the dynamic table will
		/// work off of.
		/// </summary>
		/// <returns>The scroll view.</returns>
		public abstract UIScrollView GetScrollView();

		/// <summary>
		/// Handles what to do scrolling to make sure the correct offset is used
		/// when constructing a new row that will live outside the bounds of the
		/// table orientation.
		/// </summary>
		/// <returns>The cell buffer offset.</returns>
		public abstract float GetCellBufferRatio();

		/// <summary>
		/// Gets the first cell position nudge.
		/// </summary>
		/// <returns>The first cell position nudge.</returns>
		public abstract float GetFirstCellPositionNudge();

		/// <summary>
		/// Notification that cells have been selected, updates the underlying
		/// data set.
		/// </summary>
		/// <param name="cellIndices">Cell indexes.</param>
		/// <summary>
		/// Tells the table to show the data again.
		/// </summary>
		public virtual void NotifyShouldRefresh(bool refreshItems = false)
		{
			FireRefreshEvent();
		}

		public virtual void HandleCellsSelected(HashSet<int> cellIndices)
		{
		}

		/// <summary>
		/// Notification that cells have been deselected, updates the underlying
		/// data set.
		/// </summary>
		/// <param name="cellIndices">Cell indices.</param>
		public virtual void HandleCellsDeselected(HashSet<int> cellIndices)
		{
		}

		/// <summary>
		/// Handles the event that favorites have been selected when favorites are
		/// already at max capacity.
		/// </summary>
		public virtual void HandleMaxCellsSelected(HashSet<int> cellIndices)
		{
		}
    }
}
