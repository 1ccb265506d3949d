using UnityEngine;
using System.Linq;

namespace Wellezo.Casino.Unity.UI.DynamicTable
{
	public class TableDimensionRange : Behavior
	{
		public DynamicPropertyDataSource source;
		public DynamicTableOrientation tableScrollOrientation;
		public UIRect boundaryRect;
		public RangeEntry[] ranges;

		#region Unity Functions

		public void OnEnable()
		{
			ResizeTableDimensions();
		}

		public void Update()
		{
			int range = source.GetCellCount();
			RangeEntry[] orderedRanges = ranges.OrderBy(r => r.min).ToArray();
			
			for(int i = orderedRanges.Length - 1; i >= 0; i--)
			{
				if(range >= orderedRanges[i].min)
				{
					// if we're within the same range, nothing needs to change.
					float current = tableScrollOrientation == DynamicTableOrientation.Horizontal ? source.numberOfColumns : source.numberOfRows;
					if(current != orderedRanges[i].cellCount)
					{
						ResizeTableDimensions();
					}
					return;
				}
			}
		}
		
		#endregion

		#region Calculation

		public void ResizeTableDimensions()
		{
			int range = source.GetCellCount();
			RangeEntry[] orderedRanges = ranges.OrderBy(r => r.min).ToArray();

			for(int i = orderedRanges.Length - 1; i >= 0; i--)
			{
				if(range >= orderedRanges[i].min)
				{
					if(tableScrollOrientation == DynamicTableOrientation.Horizontal)
					{
						source.numberOfColumns = orderedRanges[i].cellCount;
					}
					else
					{
						source.numberOfRows = orderedRanges[i].cellCount;
					}
					break;
				}
			}
		}

		#endregion

		/// <summary>
		/// A pair of scroll bounds. Used to restricted the min and max pair of table view width or height.
		/// </summary>
		[System.Serializable]
		public struct RangeEntry
		{
			/// <summary>
			/// The min.
			/// </summary>
			public int min;

			/// <summary>
			/// Amount of cells to show.
			/// </summary>
			public float cellCount;
		}
	}
}
