using UnityEngine;
using System.Collections.Generic;

namespace Wellezo.Casino.Unity.UI.DynamicTable
{
	/// <summary>
	/// Building the table from its data source: the first refresh with rows makes the cells from the
	/// source's cell prefab, each later refresh hands each cell the row of its data index.
	/// </summary>
	public partial class DynamicTableView
	{
		private void HandleDataRefresh(DynamicViewDataSource source)
		{
			if (cells == null)
			{
				InitializeTable();
				return;
			}
			int count = dataSource.GetCellCount();
			for (int i = 0; i < cells.Count; i++)
			{
				int index = firstCellIndex + i;
				cells[i].dataIndex = index;
				NGUITools.SetActive(cells[i].gameObject, index < count);
				if (index < count)
				{
					cells[i].ResetWithDictionary(dataSource.GetTableCellDataAtIndex(index));
				}
			}
		}

		private void InitializeTable()
		{
			if (isInitializing || dataSource == null || dataSource.GetCellCount() == 0)
			{
				return;
			}
			isInitializing = true;
			if (onTableBeginInitializing != null)
			{
				onTableBeginInitializing(this);
			}
			DynamicPropertyDataSource properties = dataSource as DynamicPropertyDataSource;
			numberOfColumns = properties != null ? Mathf.Max(1, (int)properties.numberOfColumns) : 1;
			allowMultiSelect = properties != null && properties.canMultiSelect;
			maxCellsSelectable = properties != null ? properties.maxSelectableCells : 0;
			enableSelectAll = properties != null && properties.canSelectAll;
			canPreserveIndexOnRefresh = properties != null && properties.shouldPreserveIndex;
			scrollView = dataSource.GetScrollView();
			cellBufferRatio = dataSource.GetCellBufferRatio();
			cells = new List<DynamicTableCell>();
			RequestCellPrefab(dataSource.GetCellPrefabName());
		}

		/// <summary>
		/// The cells that fill the panel along the scroll direction, one line more as a buffer.
		/// </summary>
		private int GetVisibleCellCount(Vector2 cellDimensions)
		{
			float cellDimension = orientation == DynamicTableOrientation.Horizontal ? cellDimensions.x : cellDimensions.y;
			return (Mathf.CeilToInt(GetPanelDimension() / cellDimension) + 1) * numberOfColumns;
		}

		private float GetPanelDimension()
		{
			Vector4 clip = scrollView.panel.baseClipRegion;
			return orientation == DynamicTableOrientation.Horizontal ? clip.z : clip.w;
		}

		private Vector2 GetCellDimensions()
		{
			return new Vector2(boundsCell.width, boundsCell.height);
		}
	}
}
