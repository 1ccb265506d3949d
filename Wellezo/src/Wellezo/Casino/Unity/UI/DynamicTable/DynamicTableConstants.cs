namespace Wellezo.Casino.Unity.UI.DynamicTable
{
	/// <summary>
	/// The defaults of the dynamic tables: cell size and names, and where cells sit in the panel.
	/// </summary>
	public static class DynamicTableConstants
	{
		public const string DefaultCellName = "DefaultCell";
		public const string DefaultCellBoundsCellName = "BoundsCell";
		public const int DefaultCellDimensionWidth = 100;
		public const int DefaultCellDimensionHeight = 100;
		public const float DefaultCellCoordinateScale = 1f;
		public const float DefaultCellBufferRatio = 0.5f;
		public const float DefaultFirstCellPositionOffset = 0.5f;
		public const float PanelPivotRatio = 0.5f;
		public const float VisibleCellRatio = 0.5f;
	}

	/// <summary>
	/// The size of a table's cell, from its width and height providers.
	/// </summary>
	public class CellDimensions : Behavior
	{
		public DimensionProvider width;
		public DimensionProvider height;

		public UnityEngine.Vector2 GetDimensions()
		{
			return new UnityEngine.Vector2(width.dimension, height.dimension);
		}
	}

	/// <summary>
	/// Marks a cell whose content streams in once it is enabled; the cell shows its data as it gets it.
	/// </summary>
	public class StreamingJob : Behavior
	{
	}

	public static class DynamicTableUtils
	{
		/// <summary>
		/// How many parents the transform has up to its root.
		/// </summary>
		public static int GetAbsoluteDepthFromRoot(UnityEngine.Transform transform)
		{
			int depth = 0;
			for (UnityEngine.Transform parent = transform.parent; parent != null; parent = parent.parent)
			{
				depth++;
			}
			return depth;
		}
	}

	public static class CellIndexMover
	{
		/// <summary>
		/// Places each cell at the row and column of its data index, counted on from the first cell's index.
		/// </summary>
		public static void SortMoveCells(DynamicTableOrientation orientation, UIScrollView scrollView, System.Collections.Generic.List<DynamicTableCell> cells, UIWidget boundsCell, int numberOfColumns, int firstIndex, float cellBufferRatio, bool animate, bool notify)
		{
			for (int i = 0; i < cells.Count; i++)
			{
				int index = firstIndex + i;
				int line = index / numberOfColumns, column = index % numberOfColumns;
				cells[i].dataIndex = index;
				cells[i].transform.localPosition = orientation == DynamicTableOrientation.Horizontal
					? new UnityEngine.Vector3(line * boundsCell.width, -column * boundsCell.height, 0f)
					: new UnityEngine.Vector3(column * boundsCell.width, -line * boundsCell.height, 0f);
			}
		}
	}
}
