using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity.UI.DynamicTable
{
	public class DynamicTableViewSelectAllButton : Behavior
	{
		/// <summary>
		/// The select all icon to show when all buttons are selected.
		/// </summary>
		public UnityEngine.GameObject selectedIcon;
		
		/// <summary>
		/// The select all icon to show when all buttons are deselected.
		/// </summary>
		public UnityEngine.GameObject unselectedIcon;

		/// <summary>
		/// The dynamic table data source to use when checking to see if
		/// we can select all values in our dynamic table.
		/// </summary>
		public DynamicTableDataSource dynamicTableDataSource;

		private void Awake()
		{
			if(dynamicTableDataSource != null)
			{
				dynamicTableDataSource.dataSourceInitialized += ResetIcons;
				dynamicTableDataSource.dataSourceRefreshed += ResetIcons;
				ResetIcons(dynamicTableDataSource);
			}
		}

		private void OnDestroy()
		{
			if(dynamicTableDataSource != null)
			{
				dynamicTableDataSource.dataSourceInitialized -= ResetIcons;
				dynamicTableDataSource.dataSourceRefreshed -= ResetIcons;
			}
		}
		
		/// <summary>
		/// Called whenever a datasource changes in some capacity.
		/// Events subscribed to for this are:
		/// - onTableInitialized
		/// - onDataSourceRefreshed (when places are added or removed, not when the datasource is refreshed
		///       with new places)
		/// </summary>
		public void ResetIcons(DynamicViewDataSource dataSource)
		{
			if(dynamicTableDataSource != null)
			{
				if(selectedIcon != null)
				{
					selectedIcon.SetActive(false);
				}
				if(unselectedIcon != null)
				{
					unselectedIcon.SetActive(true);
				}
			}
		}
	}
}
