/*
 * Resizes the cells of a data source whose prefab is the default cell so they fill boundaryRect.
 * Update checks the source's column and row counts each frame and calls ResizeSourceCells when
 * their sum changes; that call sets the cell widget's width and the UIGrid spacing.
 */
using UnityEngine;

namespace Wellezo.Casino.Unity.UI.DynamicTable
{
	public class DynamicCellStretch : Behavior
	{
		public DynamicPropertyDataSource source;
		public DynamicTableOrientation tableScrollOrientation;
		public UIRect boundaryRect;

		/// <summary>
		/// Sum of columns and rows at the last resize. It is only updated inside the default-cell
		/// branch, so a source with another prefab is checked again every frame.
		/// </summary>
		private float lastCellCount = 0;

		#region Unity Functions

		public void Update()
		{
			if(lastCellCount != source.numberOfColumns + source.numberOfRows)
			{
				ResizeSourceCells();
			}
		}

		#endregion

		#region Calculation

		public void ResizeSourceCells()
		{
			if(source.cellPrefabName.Equals(DynamicTableConstants.DefaultCellName))
			{
				lastCellCount = source.numberOfColumns + source.numberOfRows;
				float startWidth = DynamicTableConstants.DefaultCellDimensionWidth * DynamicTableConstants.DefaultCellCoordinateScale;
				float startHeight = DynamicTableConstants.DefaultCellDimensionHeight * DynamicTableConstants.DefaultCellCoordinateScale;

				float scrollDimension = tableScrollOrientation == DynamicTableOrientation.Horizontal ? boundaryRect.width : boundaryRect.height;
				float perpendicularDimension = tableScrollOrientation == DynamicTableOrientation.Horizontal ? boundaryRect.height : boundaryRect.width;

				// Space for one cell along each axis, e.g. a 600-wide rect split over 3 columns in
				// horizontal scroll gives 200 per cell.
				float cellStretchedScrollDimension = scrollDimension / (tableScrollOrientation == DynamicTableOrientation.Horizontal ? source.numberOfColumns : source.numberOfRows);
				float cellStretchedPerpendicularDimension = perpendicularDimension / (tableScrollOrientation == DynamicTableOrientation.Horizontal ? source.numberOfRows : source.numberOfColumns);

				float stretchRatioScroll = cellStretchedScrollDimension / (tableScrollOrientation == DynamicTableOrientation.Horizontal ? startWidth : startHeight);
				float stretchRatioPerpendicular = cellStretchedPerpendicularDimension / (tableScrollOrientation == DynamicTableOrientation.Horizontal ? startHeight : startWidth);
				// The two axis ratios against the scaled default cell are averaged, so a single
				// factor sets the width below.
				float stretchRatio = (stretchRatioScroll + stretchRatioPerpendicular) / 2.0f;

				UIWidget widget = source.GetComponent<UIWidget>();
				if(widget != null)
				{
					widget.width = (int) (stretchRatio * DynamicTableConstants.DefaultCellDimensionWidth);
				}

				UIGrid grid = source.GetComponent<UIGrid>();

				// The grid step is halved across the scroll axis: vertical scroll halves
				// cellWidth, and horizontal scroll halves cellHeight.
				float horizontalScale = tableScrollOrientation == DynamicTableOrientation.Horizontal ? 1.0f : 2.0f;
				float verticalScale = tableScrollOrientation == DynamicTableOrientation.Horizontal ? 2.0f : 1.0f;
				grid.cellHeight = DynamicTableConstants.DefaultCellCoordinateScale * DynamicTableConstants.DefaultCellDimensionHeight / verticalScale;
				grid.cellWidth = DynamicTableConstants.DefaultCellCoordinateScale * DynamicTableConstants.DefaultCellDimensionWidth / horizontalScale;
			}
		}

		#endregion
	}
}
