using UnityEngine;

using Wellezo.Casino.UI;

namespace Wellezo.Casino.Unity.UI.DynamicTable
{
	[RequireComponent (typeof(UIDragScrollView))]
	[RequireComponent (typeof(BoxCollider))]
	[RequireComponent (typeof(DraggableButtonScript))]
	public class DynamicTableCellSelection : Behavior
	{
		public delegate void DynamicTableCellEvent (DynamicTableCell cell);

		/// <summary>
		/// The states a cell's selection shows.
		/// </summary>
		public enum State
		{
			Unselected,
			Selected,
			Max
		}

		public event DynamicTableCellEvent cellSelected;
		public event DynamicTableCellEvent cellDeselected;
		public event DynamicTableCellEvent cellDrag;
		public event DynamicTableCellEvent cellScroll;

		/// <summary>
		/// The cell.
		/// </summary>
		public DynamicTableCell cell;

		private bool selected;

		/// <summary>
		/// Awake this instance.
		/// </summary>
		public void Awake()
		{
			BoxCollider boxCollider = (BoxCollider)GetComponent(typeof(BoxCollider));
			UIDragScrollView dragScrollView = (UIDragScrollView)GetComponent(typeof(UIDragScrollView));

			if (dragScrollView != null || boxCollider != null)
			{
				int depth = DynamicTableUtils.GetAbsoluteDepthFromRoot(gameObject.transform) - 1;
				if (gameObject.GetComponent<UIScrollView>() == null)
				{
					gameObject.AddComponent<UIScrollView>();
				}

				//fix depths so they don't conflict visually or for raycast
				if (dragScrollView != null)
				{
					dragScrollView.depthOverride = depth;
				}
			}
		}

		/// <summary>
		/// Sets whether this instance is selected.
		/// </summary>
		/// <value>
		/// <c>true</c> if selected; otherwise, <c>false</c>.
		/// </value>
		public bool isSelected
		{
			set 
			{
				selected = value;
				FireEvents();
			}
		}
		
		/// <summary>
		/// Whether the cell is selected now.
		/// </summary>
		public State CurrentState
		{
			get { return selected ? State.Selected : State.Unselected; }
		}

		/// <summary>
		/// Shows the cell selected (or not) without telling the listeners: the state is already theirs.
		/// </summary>
		public void SelectedState()
		{
			selected = true;
		}

		public void DeselectedState()
		{
			selected = false;
		}

		/// <summary>
		/// Handles on cell selected events.
		/// </summary>
		public void OnCellSelected()
		{
			isSelected = !selected;
		}
		
		/// <summary>
		/// Called when a tab is selected.
		/// </summary>
		public void OnTabSelected()
		{
			if (cell != null)
			{
				DynamicPropertyDataSource dynamicPropertyDataSource = cell.transform.parent.GetComponent<DynamicPropertyDataSource>();
				
				if(dynamicPropertyDataSource != null && dynamicPropertyDataSource.canPreSelect == true)
				{
					this.isSelected = (cell.dataIndex == dynamicPropertyDataSource.selectedCellIndex);
				}
			}
		}

		/// <summary>
		/// Handles drag events for the cell.
		/// </summary>
		/// <param name='delta'>
		/// Delta.
		/// </param>
		public void OnDrag(Vector2 delta)
		{
			if (cellDrag != null)
			{
				cellDrag(cell);
			}
		}

		/// <summary>
		/// Handles scroll events for the cell.
		/// </summary>
		/// <param name='delta'>
		/// If set to <c>true</c> delta.
		/// </param>
		public void OnScroll(float delta)
		{
			if (cellScroll != null)
			{
				cellScroll(cell);
			}
		}
		
		private void FireEvents()
		{
			if (selected)
			{
				if (cellSelected != null)
				{
					cellSelected(cell);
				}
			}
			else if (cellDeselected != null)
			{
				cellDeselected(cell);
			}
		}
	}
}
