/*
 * Holds a pay line's nodes as raw integers, with fields for cached grid rows, columns and
 * PayLineNode positions; a PayLineNode pairs one row with one column.
 */
using System.Collections.Generic;

namespace Wellezo.Poker.Slots.Common.Model
{
	public class PayLineModel
	{
		private List<int> rawNodes;
		private int cachedRows;
		private int cachedColumns;
		private List<PayLineNode> cachedNodes;
		
		public PayLineModel(List<int> nodes)
		{
			rawNodes = nodes;
		}
		
		/// <summary>
		/// The params form lets callers list nodes inline, as in new PayLineModel(1, 2, 3).
		/// </summary>
		public PayLineModel(params int[] nodes) : this(new List<int>(nodes))
		{
		}
	}

	public struct PayLineNode
	{
		public int row;
		public int column;
		
		public PayLineNode(int row, int column)
		{
			this.row = row;
			this.column = column;
		}
	}
}
