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

		/// <summary>
		/// True while the line is shown as active, and while it is shown paying out.
		/// </summary>
		public bool isActive { get; private set; }
		public bool isPayingOut { get; private set; }

		/// <summary>
		/// One node a reel: the raw node of a reel is the row the line crosses it at.
		/// </summary>
		public List<PayLineNode> nodes
		{
			get
			{
				if (cachedNodes == null)
				{
					cachedNodes = new List<PayLineNode>();
					for (int column = 0; column < rawNodes.Count; column++)
					{
						cachedNodes.Add(new PayLineNode(rawNodes[column], column));
					}
				}
				return cachedNodes;
			}
		}

		public void OnActivated()
		{
			isActive = true;
		}

		public void OnDeactivated()
		{
			isActive = false;
		}

		public void OnPayingOut()
		{
			isPayingOut = true;
		}

		public void OnStopped(Wellezo.Poker.Slots.Common.UI.PayLine payLine)
		{
			isPayingOut = false;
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

		public int Reel
		{
			get { return column; }
		}

		public int Row
		{
			get { return row; }
		}
	}
}
