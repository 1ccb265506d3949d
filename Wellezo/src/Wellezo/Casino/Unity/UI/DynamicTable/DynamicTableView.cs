using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino.Unity.UI;
using Wellezo.Core.Util;

namespace Wellezo.Casino.Unity.UI.DynamicTable
{
	[RequireComponent (typeof(BoxCollider))]
	public partial class DynamicTableView : Behavior
	{
		public delegate void DynamicTableViewInitializationHandler(DynamicTableView view);
		public delegate void DynamicTableViewCellEvent(HashSet<int> cellIndices);
		public delegate void OnTableViewFinishedScrollingCallback();
		public delegate void VisibleCellIndexesChangedHandler(int firstVisibleIndex, int lastVisibleIndex);

		public const string LogChannel = "DynamicTableView";

		/// <summary>
		/// The default speed to move the list when the GoToIndex button is pressed.
		/// </summary>
		private const float DefaultGoToIndexScrollSpeed = 5f;
		
		/// <summary>
		/// Depth to set the bounds cell to. Bounds cell should always stay
		/// off screen underneath the panel.
		/// </summary>
		private const int BoundsCellDepth = -1;
		
		/// <summary>
		/// Invoked when the table will begin to intialize. Passes as
		/// argument, the instance of this table view.
		/// </summary>
		public event DynamicTableViewInitializationHandler onTableBeginInitializing;
		
		/// <summary>
		/// Invoked when the dynamic table has initialized.
		/// </summary>
		public event DynamicTableViewInitializationHandler onTableInitialized;
		
		/// <summary>
		/// Invoked when cell have been selected. Passed as an
		/// argument, the hash set which contains the indices of
		/// the cells that were selected.
		/// </summary>
		public event DynamicTableViewCellEvent onCellsSelected;
		
		/// <summary>
		/// Invoked when cells have been deselected. Passes as an
		/// argument, the hash set which contains the indices of
		/// the cells that were deselected.
		/// </summary>
		public event DynamicTableViewCellEvent onCellsDeselected;

		/// <summary>
		/// Invoked when the user tries to select an item past the max
		/// selectable cells. Passes as an argument, the hash set which
		/// contains the indices of the cells that were deselected.
		/// </summary>
		public event DynamicTableViewCellEvent onMaxCellsSelected;
		
		/// <summary>
		/// Invoked when the first or last cell indexes change.
		/// </summary>
		public event VisibleCellIndexesChangedHandler VisibleCellIndexesChanged;

		/// <summary>
		/// The data source for the table.
		/// </summary>
		public DynamicTableDataSource dataSource;
		
		/// <summary>
		/// This spinner is shown until all cell prefabs are loaded
		/// and the table is initialized.
		/// </summary>
		public GameObject loadingSpinner;
		
		/// <summary>
		/// The speed to move the list when the GoToIndex button is pressed.
		/// </summary>
		public float goToIndexScrollSpeed = DefaultGoToIndexScrollSpeed;
		
		/// <summary>
		/// Time to wait while scrolling between each row we're scrolling past
		/// while using GoToIndex.
		/// </summary>
		public float goToIndexUpdateDelaySeconds = 0.1f;

		/// <summary>
		/// Time to wait between rendering cells when the data source changes, in milliseconds.
		/// Default value of zero is no delay.
		/// </summary>
		public int cellStaggerInMilliseconds;

        /// <summary>
        /// The number of columns in the table view.
        /// </summary>
        private int numberOfColumns;

        /// <summary>
        /// The scroll view under the table view.
        /// </summary>
        protected UIScrollView scrollView;
		
		/// <summary>
		/// All cells currently in use by the scroll view (inactive
		/// cell isn't part of this list)
		/// </summary>
		protected List<DynamicTableCell> cells;
		
		/// <summary>
		/// The number of cells that should be displayed.
		/// </summary>
		private int maxCellCount;

		/// <summary>
		/// The number of cells that have been loaded into the table view.
		/// This is generally used to check to ensure that all cells are loaded
		/// before notifying the user that the scroll view is ready to go.
		/// </summary>
		private int cellsLoadedCount;
		
		/// <summary>
		/// The index of the data used by the first cell.
		/// </summary>
		protected int firstCellIndex;
		
		/// <summary>
		/// All currently visible cells in the actual scroll view bounds, used to broadcast when a new cell becomes visible
		/// </summary>
		private int firstVisibleCellIndex = -1;
		private int lastVisibleCellIndex = -1;
		
		/// <summary>
		/// The cell buffer ratio used to pass into the cell mover, which repositions cells.
		/// </summary>
		private float cellBufferRatio;

		/// <summary>
		/// Whether or not to preserve scroll view position when refresh occurs.
		/// </summary>
		private bool canPreserveIndexOnRefresh;

		/// <summary>
		/// The game object to use as an anchor to attach a clickable button to.
		/// </summary>
		public GameObject selectAllButtonAnchor = null;
		
		/// <summary>
		/// Indicates to the table view if the SelectAll function is available.
		/// </summary>
		private bool enableSelectAll;

		/// <summary>
		/// The indexes of the items we've selected so far, if we're multiselecting.
		/// </summary>
		private HashSet<int> cellsSelected = new HashSet<int>();

		/// <summary>
		/// The items we've deselected since an initialization, used to remove an index from cellsSelected.
		/// </summary>
		private HashSet<int> cellsDeselected = new HashSet<int>();

		/// <summary>
		/// Indicates to the table view if multiselect is allowed.
		/// </summary>
		private bool allowMultiSelect;

		/// <summary>
		/// The max number of items that can be selected at one time. Requires the value of 
		/// canMultiSelect to be true; and if the value is zero, we will select all cells in 
		/// the data source.
		/// </summary>
		private int maxCellsSelectable;
		
		/// <summary>
		/// Indicates whether or not all cells are currently selected.
		/// </summary>
		private bool areAllCellsSelected;
		
		/// <summary>
		/// Indicates whether or not we are currently initializing.
		/// </summary>
		private bool isInitializing;
		
		/// <summary>
		/// Indicates whether or not we are auto updating.
		/// </summary>
		private bool isAutoUpdating;

		/// <summary>
		/// The orientation of the dynamic table.
		/// </summary>
		public DynamicTableOrientation orientation;
		
		/// <summary>
		/// The bounds cell, the cell that is kept out of view is used to determine the amount to move over all the other
		/// cells. More non-visible cells improve performance as it allows less movement.
		/// </summary>
		private UIWidget boundsCell;
		
		#region Unity

		private void Awake()
		{
			if (dataSource != null)
			{
				scrollView = dataSource.GetScrollView();
			}
			// Add a screen state listener to enable/disable the table view when its screen becomes active or inactive.
			ScreenManager.Instance.ActiveScreenChanged += HandleActiveScreenChanged;
		}

		private void HandleActiveScreenChanged(string[] currentScreen, List<string> screenStack)
		{
			enabled = (ScreenState)ScreenManager.Instance.GetScreen(currentScreen[0]).currentScreenState == ScreenState.ACTIVE;
			NGUITools.SetActive(gameObject, enabled);
		}
		
		private void Start()
		{
			// Add the listener to the data source to refresh when it updates.
			if(dataSource != null)
			{
				dataSource.dataSourceRefreshed += HandleDataRefresh;
				dataSource.dataSourceInitialized += HandleDataRefresh;
			}
		}

		/// <summary>
		/// Raises the enable event.
		/// </summary>
		private void OnEnable()
		{
			EnableLoadingSpinner(true);
			
			// Create the bounds loader.
			if(boundsCell == null)
			{
				CreateBoundsCell();
			}
			
			// Listen for the scroll view's drag event finish, so we can
			//	continue to scroll, if we dragged far enough, otherwise snap
			//	back to the closest cell to center
			if(scrollView != null)
			{
				scrollView.onDragFinished -= OnDragFinished;
				scrollView.onDragFinished += OnDragFinished;
			}
		}

		/// <summary>
		/// Raises the destroy event.
		/// </summary>
		private void OnDestroy()
		{
			ScreenManager.Instance.ActiveScreenChanged -= HandleActiveScreenChanged;

			if(scrollView != null)
			{
				// Unregister the listener.
				scrollView.onDragFinished -= OnDragFinished;
			}
			
			if(dataSource != null)
			{
				dataSource.dataSourceRefreshed -= HandleDataRefresh;
			}

			if(loadingSpinner != null)
			{
				loadingSpinner.SetActive(false);
			}
		}
		#endregion

		public virtual void GoToIndex(int index, OnTableViewFinishedScrollingCallback onFinishCallback)
		{
			// Find the cell currently showing the requested data index.
			DynamicTableCell targetCell = null;
			if(cells != null)
			{
				for(int i = 0; i < cells.Count; i++)
				{
					if(cells[i] != null && cells[i].dataIndex == index)
					{
						targetCell = cells[i];
						break;
					}
				}
			}

			if(scrollView == null || targetCell == null)
			{
				OnScrollViewFinishedMovement(onFinishCallback);
				return;
			}

			// Spring the scroll view so the target cell lines up with the start of the table.
			Vector3 target = scrollView.transform.localPosition;
			if(orientation == DynamicTableOrientation.Horizontal)
			{
				target.x -= targetCell.transform.localPosition.x;
			}
			else
			{
				target.y -= targetCell.transform.localPosition.y;
			}

			SpringPanel spring = SpringPanel.Begin(scrollView.gameObject, target, goToIndexScrollSpeed);
			spring.onFinished = delegate
			{
				OnScrollViewFinishedMovement(onFinishCallback);
			};
		}
		
		public void GoToIndexFromFsm(int index)
		{
			// Always on delete shows the first row, since it's being replaced with a nickname
			GoToIndex(index, null);
		}
		
		//
		//	External Accessors
		//
		
		#region Data Source
		
		/// <summary>
		/// Sets the data source, and updates the game.
		/// </summary>
		/// <param name="newDataSource">New data source.</param>
		public void SetDataSource(DynamicViewDataSource newDataSource)
		{
			// Unregister old data source events if they existed.
			if(dataSource != null)
			{
				UnregisterDataSourceEvents();
			}
			
			// Set the new datasource.
			dataSource = newDataSource as DynamicTableDataSource;
			Log.VerboseFormat(LogChannel, "Setting new data source {0}", dataSource);
			
			// Register for all data source events.
			RegisterTableEvents(dataSource);
			
			GoToIndex(0, delegate
			          {
				// Tell the data source to refresh after a wait/move frame.
				dataSource.NotifyShouldRefresh();
			});
		}
		
		#endregion

		#region Cell Movement/Bounds Cell

		/// <summary>
		/// Returns a dynamic bounds cell.
		/// </summary>
		private void CreateBoundsCell()
		{
			// This cell sets itself within the scroll view and set to off screen, so we dont have to "remove" the cell. It will be reused.
			boundsCell = NGUITools.AddChild(scrollView.gameObject).AddComponent<UIWidget>();
			boundsCell.gameObject.name = DynamicTableConstants.DefaultCellBoundsCellName;
			boundsCell.depth = -3;
		}
		
		/// <summary>
		/// Returns a dynamic cell. Bounds Cell will have bounds set, and then be made manipulatable again.
		/// </summary>
		/// <returns>The dynamic bounds cell.</returns>
		private void InitBoundsCell(Vector2 cellDimensions, int totalCells)
		{
			if (boundsCell == null)
			{
				// This happens if OnEnable() is skipped because of screen delay.
				CreateBoundsCell();
			}

			// Init and reset our bounds cell.
			UIWidget widget = boundsCell.GetComponent<UIWidget>();
			widget.width = (int)cellDimensions.x;
			widget.height = (int)cellDimensions.y;
			
			if(orientation == DynamicTableOrientation.Horizontal)
			{
				widget.transform.localPosition = new Vector2(scrollView.bounds.max.x + cellDimensions.x * (1.0f - DynamicTableConstants.VisibleCellRatio), scrollView.bounds.min.y + (cellDimensions.y * DynamicTableConstants.DefaultFirstCellPositionOffset));
			}
			else
			{
				int row = totalCells / numberOfColumns;
				widget.transform.localPosition = new Vector2(scrollView.bounds.min.x + (cellDimensions.x * DynamicTableConstants.DefaultFirstCellPositionOffset), scrollView.bounds.max.y - (cellDimensions.y * row) + cellDimensions.y * (1.0f - DynamicTableConstants.VisibleCellRatio));
			}
		}
		#endregion

		//
		//	Cell Initialization
		//
		
		#region Cell Pool Management

		/// <summary>
		/// Tries to load the game object prefab from the local resources.
		/// </summary>
		/// <param name="prefabName">Prefab name.</param>
		private void RequestCellPrefab(string prefabName)
		{
			Log.VerboseFormat(LogChannel, "Looking for prefab named {0}", prefabName);

			GameObject prefab = null;
			prefab = PrefabLocator.LoadFromResourcesWithPath(prefabName, "");
			
			if(prefab != null)
			{
				// If prefab isn't null, we found the prefab and can 
				// continue with what we're doing.
				Log.Verbose("Received prefab is not null, removing old cells");
				
				OnCellLoaded(prefab);
			}
			else
			{
				// We've tried to load the cell and we can't, so log the
				// error and stop loading the table until this is resolved.
				Log.ErrorFormat(LogChannel, "Failure to load prefab named {0}, table cannot be constructed without a valid prefab", prefabName);
			}
		}

		/// <summary>
		/// Raises the cell loaded event. Adds a new cell to the table.
		/// </summary>
		/// <param name="prefab">Prefab.</param>
		private void OnCellLoaded(GameObject prefab)
		{			
			//
			// Lock in the width and maximum count for the scrollview.
			//
			CellDimensions cellDimensions = prefab.GetComponent<CellDimensions>();
			Vector2 cellDims = cellDimensions ? cellDimensions.GetDimensions() : new Vector2(DynamicTableConstants.DefaultCellDimensionWidth, DynamicTableConstants.DefaultCellDimensionHeight);
			int totalCells = dataSource.GetCellCount();
			maxCellCount = GetVisibleCellCount(cellDims);

			InitBoundsCell(cellDims, totalCells);

			//
			// Ensure that after the bounds have been set that we turn off the cell.
			// We don't want to accidentally position this cell within the view bounds.
			//
			NGUITools.SetActive(boundsCell.gameObject, false);
			cellsLoadedCount = 0;
			int index = 0;

			// Preserve initial position to avoid the effects of scroll movement.
			var initialX = scrollView.gameObject.transform.localPosition.x;
			var initialY = scrollView.gameObject.transform.localPosition.y;
			
			// Instantiate all the cells.
			for (int i = 0; i < numberOfColumns; i++)
			{
				for (int k = 0; k < maxCellCount / numberOfColumns; k++)
				{
					index = i * (maxCellCount / numberOfColumns) + k;
					if (index < totalCells && index >= cellsLoadedCount)
					{
						DynamicTableCell cell = NGUITools.AddChild(scrollView.gameObject, prefab).GetComponent<DynamicTableCell>() ;
						cell.transform.localPosition = new Vector3(index * cellDims.x / numberOfColumns, index * -cellDims.y / numberOfColumns, 0.0f);

						cell.transform.parent = scrollView.transform;
						cells.Add(cell);
						cellsLoadedCount++;
						
						RegisterCellEvents(cell);
						
						// Streaming is optional.  We might want to stream on demand if we have a lot of cells.
						// Otherwise the scroll view snaps into place
						cell.GetComponent<StreamingJob>().enabled = true;
					}
				}
			}
			// Reset to initial position,
			scrollView.gameObject.transform.localPosition = new Vector3(initialX, initialY, 0f);
			
			// Check to see if the cells are loading, if they are, then we
			// wait until as such if they're not then we can set up the events.
			if (loadingSpinner == null || cellsLoadedCount == Mathf.Min(totalCells, maxCellCount))
			{
				OnAllCellsLoaded();
			}
		}
		
		/// <summary>
		/// Raises the scroll view cells ready event.
		/// </summary>
		private void OnAllCellsLoaded()
		{
			firstCellIndex = 0;
			if (cells.Count > 0)
			{
				cells[0].dataIndex = 0;
			}

			HandleDataRefresh(dataSource);
			
			EnableLoadingSpinner(false);
			
			isInitializing = false;
			
			UIDragScrollView[] dragScrollViews = GetComponentsInChildren<UIDragScrollView>();
			for(int i = 0; i < dragScrollViews.Length; i++)
			{
				dragScrollViews[i].scrollView = scrollView;
			}
			
			CheckForVisibleCellChange();

			if(scrollView != null)
			{
				scrollView.enabled = true;
			}
			
			if (onTableInitialized != null)
			{
				onTableInitialized(this);
			}
		}
		#endregion


		#region Touch Input / Scroll Events

		/// <summary>
		/// Called when a drag happens on the table view.
		/// </summary>
		/// <param name="delta">Delta.</param>
		public void OnDrag(Vector2 delta)
		{
			CheckForVisibleCellChange();
		}

		/// <summary>
		/// Called when a drag event happens on a cell within the table view.
		/// </summary>
		/// <param name="cell">Cell.</param>
		public void OnCellDrag(DynamicTableCell cell)
		{
			CheckForVisibleCellChange();
		}

		/// <summary>
		/// Called when a scroll event happens on the table view.
		/// </summary>
		/// <param name="delta">Delta.</param>
		public void OnScroll(float delta)
		{
			CheckForVisibleCellChange();
		}

		/// <summary>
		/// Called when a scroll event happens for a cell within the view.
		/// </summary>
		/// <param name="cell">Cell.</param>
		public void OnCellScroll(DynamicTableCell cell)
		{
			CheckForVisibleCellChange();
		}

		/// <summary>
		/// Called when the drag has finished.
		/// </summary>
		public void OnDragFinished()
		{
			Log.Verbose("TableView OnDragFinished");
			
			// Now that the drag of the scroll view has finished, we want
			//	to handle a few different cases; if we have momentum/velocity,
			//	clamp and stop the scroll view we're using. An additional thing to
			//	take into consideration with velocity is if we are trying to do a 
			//	goto for a given index, the velocity should be what we were using to
			//	get to that point.
			if(scrollView != null)
			{
				if(scrollView.currentMomentum.magnitude >= Vector3.kEpsilon)
				{
					Log.Verbose("Have a valid scrollview and momentum is great enough to cause an actual scroll.");
					
					// We're apparently dragging away from the already closest index, so have scroll view spring back.
					if (scrollView.shouldMove)
					{
						scrollView.Press(false);
					}
					else
					{
						scrollView.Drag();
					}
				}
				else
				{
					Log.Verbose("Our scrollview either doesn't exist or our momentum is too small");
				}
			}
		}

		/// <summary>
		/// Raises the scroll view finished movement event.
		/// Call the delegate to when the TableView has finished scrolling.
		/// </summary>
		protected void OnScrollViewFinishedMovement(OnTableViewFinishedScrollingCallback onFinishScrollingCallback)
		{
			Log.Verbose("On Scroll View Finished Movement");
			
			/// Make a callback if we used GoToIndex to get here.
			if(onFinishScrollingCallback != null)
			{
				onFinishScrollingCallback();				
			}
		}
		#endregion
		
		/// <summary>
		/// Called when location and resolution has been detected.
		/// </summary>
		protected void OnLocationChanged()
		{
			if (scrollView == null)
			{
				return;
			}

			float maxWidth = orientation == DynamicTableOrientation.Horizontal ? GetPanelDimension() : GetCellDimensions().x * numberOfColumns;
			float maxHeight = orientation == DynamicTableOrientation.Vertical ? GetPanelDimension() : GetCellDimensions().y * numberOfColumns;
			maxWidth -= scrollView.panel.clipSoftness.x * 2;
			maxHeight -= scrollView.panel.clipSoftness.y * 2;
			
			// If we have a vertical scroll view, we want it to be exactly the size of the number of columns times the cell dimension.
			scrollView.panel.baseClipRegion = new Vector4(0f, 0f, maxWidth, maxHeight);
			// Reset the damped movement.
			scrollView.MoveRelative(new Vector3(0.00001f, 0.00001f, 0));
			
			// Have default to disable, just in case the cellBufferRatio can't be met properly in terms of movement.
			cellBufferRatio = DynamicTableConstants.DefaultCellBufferRatio;
			
			// If our scroll direction is horizontal, we need to change up the constraints along the bottom of the table, in relation to the widget.
			scrollView.movement = orientation == DynamicTableOrientation.Horizontal ? UIScrollView.Movement.Horizontal : UIScrollView.Movement.Vertical;
			
			scrollView.contentPivot = orientation == DynamicTableOrientation.Horizontal ? UIWidget.Pivot.TopLeft : UIWidget.Pivot.TopRight;
			
			// Have the bounds always start at the top left of the tableview, so our calculation of bounds size works with how we manipulate positions.
			scrollView.panel.transform.localPosition = new Vector2(-(maxWidth * DynamicTableConstants.PanelPivotRatio), (maxHeight * DynamicTableConstants.PanelPivotRatio));
			
			// Reposition all the cells via the cell moves, which is a manipulation of the indices of each cell.
			CellIndexMover.SortMoveCells(orientation, scrollView, cells, boundsCell, numberOfColumns, cells[0].dataIndex, cellBufferRatio, false, false);
		}

		/// <summary>
		/// Checks which data indices are visible in the scroll view, and notifies
		/// listeners when the first or last visible index changed.
		/// </summary>
		private void CheckForVisibleCellChange()
		{
			if(scrollView == null || scrollView.panel == null || cells == null)
			{
				return;
			}

			int firstVisible = -1;
			int lastVisible = -1;
			for(int i = 0; i < cells.Count; i++)
			{
				if(cells[i] == null)
				{
					continue;
				}

				UIWidget widget = cells[i].GetComponent<UIWidget>();
				if(widget != null && scrollView.panel.IsVisible(widget))
				{
					if(firstVisible < 0 || cells[i].dataIndex < firstVisible)
					{
						firstVisible = cells[i].dataIndex;
					}
					if(cells[i].dataIndex > lastVisible)
					{
						lastVisible = cells[i].dataIndex;
					}
				}
			}

			if(firstVisible != firstVisibleCellIndex || lastVisible != lastVisibleCellIndex)
			{
				firstVisibleCellIndex = firstVisible;
				lastVisibleCellIndex = lastVisible;

				if(VisibleCellIndexesChanged != null)
				{
					VisibleCellIndexesChanged(firstVisibleCellIndex, lastVisibleCellIndex);
				}
			}
		}

		#region Selection

		/// <summary>
		/// Selects or deselects all cells of the data source.
		/// </summary>
		/// <param name="selected">If set to <c>true</c> all cells get selected.</param>
		public void SetAllCellsSelected(bool selected)
		{
			isAutoUpdating = true;
			if(cells != null)
			{
				for(int i = 0; i < cells.Count; i++)
				{
					DynamicTableCellSelection selection = cells[i].GetComponent<DynamicTableCellSelection>();
					if(selection != null)
					{
						selection.isSelected = selected;
					}
				}
			}
			isAutoUpdating = false;

			if(selected)
			{
				int count = dataSource != null ? dataSource.GetCellCount() : 0;
				if(maxCellsSelectable > 0)
				{
					count = Mathf.Min(count, maxCellsSelectable);
				}

				for(int i = 0; i < count; i++)
				{
					cellsSelected.Add(i);
					cellsDeselected.Remove(i);
				}
			}
			else
			{
				cellsDeselected.UnionWith(cellsSelected);
				cellsSelected.Clear();
			}

			areAllCellsSelected = selected;
			FireSelectionEvents(selected, !selected);
		}

		/// <summary>
		/// Listens to the selection, drag and scroll events of a cell.
		/// </summary>
		/// <param name="cell">Cell.</param>
		protected void RegisterCellEvents(DynamicTableCell cell)
		{
			DynamicTableCellSelection selection = cell.GetComponent<DynamicTableCellSelection>();
			if(selection != null)
			{
				selection.cellSelected += HandleCellSelected;
				selection.cellDeselected += HandleCellSelected;
				selection.cellDrag += OnCellDrag;
				selection.cellScroll += OnCellScroll;
			}
		}

		/// <summary>
		/// Stops listening to the events of a cell.
		/// </summary>
		/// <param name="cell">Cell.</param>
		private void UnregisterCellEvents(DynamicTableCell cell)
		{
			DynamicTableCellSelection selection = cell.GetComponent<DynamicTableCellSelection>();
			if(selection != null)
			{
				selection.cellSelected -= HandleCellSelected;
				selection.cellDeselected -= HandleCellSelected;
				selection.cellDrag -= OnCellDrag;
				selection.cellScroll -= OnCellScroll;
			}
		}

		/// <summary>
		/// Called when the user toggles the selection of a cell.
		/// </summary>
		/// <param name="cell">Cell.</param>
		private void HandleCellSelected(DynamicTableCell cell)
		{
			if(isAutoUpdating || cell == null)
			{
				return;
			}

			int index = cell.dataIndex;

			// A cell already in the selection is being toggled off.
			if(cellsSelected.Contains(index))
			{
				cellsSelected.Remove(index);
				cellsDeselected.Add(index);
				areAllCellsSelected = false;
				FireSelectionEvents(false, true);
				return;
			}

			if(!allowMultiSelect)
			{
				DeselectCells();
			}
			else if(maxCellsSelectable > 0 && cellsSelected.Count >= maxCellsSelectable)
			{
				// Undo the selection on the cell and report that the limit was hit.
				isAutoUpdating = true;
				DynamicTableCellSelection selection = cell.GetComponent<DynamicTableCellSelection>();
				if(selection != null)
				{
					selection.isSelected = false;
				}
				isAutoUpdating = false;

				if(onMaxCellsSelected != null)
				{
					onMaxCellsSelected(new HashSet<int> { index });
				}
				return;
			}

			cellsSelected.Add(index);
			cellsDeselected.Remove(index);
			areAllCellsSelected = dataSource != null && cellsSelected.Count >= dataSource.GetCellCount();
			FireSelectionEvents(true, cellsDeselected.Count > 0);
		}

		/// <summary>
		/// Deselects all currently selected cells.
		/// </summary>
		private void DeselectCells()
		{
			isAutoUpdating = true;
			if(cells != null)
			{
				for(int i = 0; i < cells.Count; i++)
				{
					if(cellsSelected.Contains(cells[i].dataIndex))
					{
						DynamicTableCellSelection selection = cells[i].GetComponent<DynamicTableCellSelection>();
						if(selection != null)
						{
							selection.isSelected = false;
						}
					}
				}
			}
			isAutoUpdating = false;

			cellsDeselected.UnionWith(cellsSelected);
			cellsSelected.Clear();
			areAllCellsSelected = false;
		}

		/// <summary>
		/// Notifies the listeners about changed selections.
		/// </summary>
		/// <param name="changeSelect">If set to <c>true</c> the selected cells changed.</param>
		/// <param name="changeDeselect">If set to <c>true</c> the deselected cells changed.</param>
		private void FireSelectionEvents(bool changeSelect, bool changeDeselect)
		{
			if(changeSelect && onCellsSelected != null)
			{
				onCellsSelected(cellsSelected);
			}

			if(changeDeselect)
			{
				if(onCellsDeselected != null)
				{
					onCellsDeselected(cellsDeselected);
				}
				cellsDeselected.Clear();
			}
		}

		/// <summary>
		/// Connects the selection events of the table to the data source.
		/// </summary>
		/// <param name="dataSource">Data source.</param>
		private void RegisterTableEvents(DynamicTableDataSource dataSource)
		{
			if(dataSource == null)
			{
				return;
			}

			onCellsSelected += dataSource.HandleCellsSelected;
			onCellsDeselected += dataSource.HandleCellsDeselected;
			onMaxCellsSelected += dataSource.HandleMaxCellsSelected;
			dataSource.dataSourceRefreshed += HandleDataRefresh;
		}

		/// <summary>
		/// Disconnects the selection events of the table from the data source.
		/// </summary>
		/// <param name="dataSource">Data source.</param>
		private void UnregisterTableEvents(DynamicTableDataSource dataSource)
		{
			if(dataSource == null)
			{
				return;
			}

			onCellsSelected -= dataSource.HandleCellsSelected;
			onCellsDeselected -= dataSource.HandleCellsDeselected;
			onMaxCellsSelected -= dataSource.HandleMaxCellsSelected;
			dataSource.dataSourceRefreshed -= HandleDataRefresh;
		}

		/// <summary>
		/// Unregisters the events of the current data source.
		/// </summary>
		private void UnregisterDataSourceEvents()
		{
			UnregisterTableEvents(dataSource);
		}

		/// <summary>
		/// Toggles between selecting and deselecting all cells.
		/// </summary>
		public void SelectAllButtonPressed()
		{
			if(enableSelectAll)
			{
				SetAllCellsSelected(!areAllCellsSelected);
			}
		}

		#endregion

		/// <summary>
		/// Shows or hides the loading spinner.
		/// </summary>
		/// <param name="enable">If set to <c>true</c> the spinner is shown.</param>
		private void EnableLoadingSpinner(bool enable)
		{
			if(loadingSpinner != null)
			{
				NGUITools.SetActive(loadingSpinner, enable);
			}
		}
	}
}
