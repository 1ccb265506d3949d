using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Wellezo.Casino.Utility;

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
		/// A refresh asked for while one was under way this frame, done at the frame's end.
		/// </summary>
		private bool refreshAtEndOfFrame;
		private bool refreshItemsAtEndOfFrame;

		/// <summary>
		/// The rows as given, before the data processors run.
		/// </summary>
		protected List<CheckableDictionary> items = new List<CheckableDictionary>();

		/// <summary>
		/// The rows the table shows: the items after the data processors.
		/// </summary>
		private List<CheckableDictionary> shownItems = new List<CheckableDictionary>();

		public int selectedCellIndex = -1;

		/// <summary>
		/// The filters and sorters on this object, lowest priority first.
		/// </summary>
		private DynamicTableDataProcessor[] dataProcessors
		{
			get { return GetComponents<DynamicTableDataProcessor>().OrderBy(processor => processor.priority).ToArray(); }
		}

		public void refreshData()
		{
			NotifyShouldRefresh(true);
		}

		public override bool IsInitialized() { return true; }

		public override CheckableDictionary GetTableCellDataAtIndex(int index) { return shownItems[index]; }

		public override int GetCellCount() { return shownItems.Count; }

		public override string GetCellPrefabName() { return cellPrefabName; }

		public override UIScrollView GetScrollView() { return scrollView; }

		public override float GetCellBufferRatio() { return cellBufferRatio; }

		public override float GetFirstCellPositionNudge() { return cellPositionNudge; }

		public override void HandleCellsSelected(HashSet<int> cellIndices)
		{
			selectedCellIndex = cellIndices.Count > 0 ? cellIndices.First() : -1;
		}

		/// <summary>
		/// Rebuilds the items of the data source, running them through the given data processors.
		/// </summary>
		/// <param name="dataProcessors">The data processors to apply.</param>
		protected virtual void RefreshItems(DynamicTableDataProcessor[] dataProcessors)
		{
			IEnumerable<CheckableDictionary> rows = items;
			foreach (DynamicTableDataProcessor processor in dataProcessors)
			{
				rows = processor.Apply(rows);
			}
			shownItems = new List<CheckableDictionary>(rows);
		}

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
		public override void NotifyShouldRefresh(bool refreshItems = false)
		{
			if(!notifyingRefresh && enabled)
			{
				StartCoroutine(NotifyRefresh(refreshItems));
			}
			else if(notifyingRefresh)
			{
				refreshItemsAtEndOfFrame |= refreshItems;
				refreshAtEndOfFrame = true;
			}
		}
		
		private IEnumerator NotifyRefresh(bool refreshItems)
		{
			notifyingRefresh = true;
			Refresh(refreshItems);
			
			//at the end of every frame, see if we should refresh data
			yield return new WaitForEndOfFrame();
			notifyingRefresh = false;
			if(refreshAtEndOfFrame)
			{
				bool withItems = refreshItemsAtEndOfFrame;
				refreshAtEndOfFrame = refreshItemsAtEndOfFrame = false;
				NotifyShouldRefresh(withItems);
			}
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
