using UnityEngine;

namespace Wellezo.Casino.Unity.UI.DynamicTable
{	
	/// <summary>
	/// Swaps the data source for a table
	/// </summary>
	public class DataSourceSwitchButton : Behavior
	{
		/// <summary>
		/// The data source to assign to the table
		/// </summary>
		public DynamicTableDataSource dataSource;
		/// <summary>
		/// The table that will have its data source switched.
		/// </summary>
		public DynamicTableView tableView;
		
		/// <summary>
		/// Start this instance.
		/// </summary>
		private void Start()
		{				
		}
		
		/// <summary>
		/// Ons the press.
		/// </summary>
		/// <param name="isDown">
		/// If set to <c>true</c> is down.
		/// </param>
		private void OnPress(bool isDown)
		{
			if(tableView != null && dataSource != null && isDown)
			{
				tableView.SetDataSource(dataSource);
			}
		}
	}
}
