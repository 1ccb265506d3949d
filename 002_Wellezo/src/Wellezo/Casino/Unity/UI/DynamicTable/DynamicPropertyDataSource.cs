using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Wellezo.Casino.Unity.UI.DynamicTable
{
    public abstract partial class DynamicPropertyDataSource : DynamicTableDataSource
    {
		#region Public Members

		/// <summary>
		/// Indicates to the table view if cell preSelect is possible.
		/// </summary>
		public bool canPreSelect;

		/// <summary>
		/// If true, preserves the selection and position when refreshed.
		/// </summary>
		public bool shouldPreserveIndex;

		/// <summary>
		/// Indicates to the table view if the select all function is available to this data source.
		/// </summary>
		public bool canSelectAll;

		/// <summary>
		/// Indicates to the table view if multiselect is allowed for this data source.
		/// </summary>
		public bool canMultiSelect;

		/// <summary>
		/// The max number of items that can be selected at one time. Requires the value of 
		/// canMultiSelect to be true; and if the value is zero, we will select all cells in 
		/// the data source.
		/// </summary>
		public int maxSelectableCells;

		/// <summary>
		/// The number of columns.
		/// </summary>
		public float numberOfColumns;

		/// <summary>
		/// The number of rows.
		/// </summary>
		public float numberOfRows;

		/// <summary>
		/// The prefab to use to construct each cell.
		/// </summary>
		public string cellPrefabName;

		/// <summary>
		/// The scroll view to use to determine the size of the table view.
		/// </summary>
		public UIScrollView scrollView;

		/// <summary>
		/// The cell buffer ratio. How far off screen the dynamic table will
		/// construct new cells.
		/// </summary>
		public float cellBufferRatio;

		/// <summary>
		/// The nudge to apply to the first cell when the table view initializes.
		/// </summary>
		public float cellPositionNudge;

		#endregion

		/// <summary>
		/// Whether a refresh is currently pending for this frame.
		/// </summary>
		private bool notifyingRefresh;

		/// <summary>
		/// Rebuilds the items of the data source, running them through the given data processors.
		/// </summary>
		/// <param name="dataProcessors">The data processors to apply.</param>
		protected abstract void RefreshItems(DynamicTableDataProcessor[] dataProcessors);

		/// <summary>
		/// Unity callback; refreshes the data when the data source becomes enabled.
		/// </summary>
		public void OnEnable()
		{
			NotifyShouldRefresh(true);
		}

		/// <summary>
		/// Unity callback; a pending refresh routine stops with the component, so clear its flag.
		/// </summary>
		public void OnDisable()
		{
			notifyingRefresh = false;
		}
		
		/// <summary>
		/// Refreshs table data.
		/// </summary>
		/// <param name="refreshItems"> Whether or not to refresh table items in addition to the layout.</param>
		public void NotifyShouldRefresh(bool refreshItems = false)
		{
			if(!notifyingRefresh && enabled)
			{
				StartCoroutine(NotifyRefresh(refreshItems));
			}
		}
		
		private IEnumerator NotifyRefresh(bool refreshItems)
		{
			notifyingRefresh = true;
			Refresh(refreshItems);
			
			//at the end of every frame, see if we should refresh data
			yield return new WaitForEndOfFrame();
			notifyingRefresh = false;
		}
		
		private void Refresh(bool refreshItems)
		{
			if(refreshItems)
			{				
				RefreshItems(dataProcessors);
			}
			FireRefreshEvent();
		}
	}
}
