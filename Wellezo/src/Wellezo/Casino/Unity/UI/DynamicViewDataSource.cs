using UnityEngine;

namespace Wellezo.Casino.Unity.UI
{
	/// <summary>
	/// A DynamicViewDataSource is the base class for a data source. A data source is used
	/// by a DynamicTableView to populate its contents with useful information.
	/// </summary>
	/// <remarks>
	/// A data source is required to inform DynamicTableViewSubscribers
	/// that the data has been initialized, which will then trigger the table view
	/// to populate itself.  Once initialized, if the data source wants to reload itself,
	/// then it should call FireRefreshEvent() to inform the DynamicTableViewSubscribers
	/// that the data has been refreshed and is ready to pass along to the table view.
	/// </remarks>
	public abstract class DynamicViewDataSource : Behavior
	{
		/// <summary>
		/// Invoked when the data source has been initialized.
		/// </summary>
		public event DataSourceInitializedHandler dataSourceInitialized;
		
		/// <summary>
		/// Invoked when the data source has been refreshed.
		/// </summary>
		public event DataSourceRefreshedHandler dataSourceRefreshed;
		
		/// <summary>
		/// Determines whether this instance is initialized.
		/// </summary>
		/// <returns><c>true</c> if this instance is initialized; otherwise, <c>false</c>.</returns>
		public abstract bool IsInitialized();

		/// <summary>
		/// Notifies DynamicTableDataSource listeners 
		/// that intialization has finished.
		/// </summary>
		/// <remarks>
		/// This is broadcasted if all data is available via
		/// the Start() call or some place else in the data source.
		/// </remarks>
		protected void FireInitializedEvent()
		{
			if (dataSourceInitialized != null)
			{
				dataSourceInitialized(this);
			}
		}
		
		/// <summary>
		/// Notify DynamicTableDataSource listeners 
		/// that a refresh has happened.
		/// </summary>
		/// <remarks>
		/// This is broadcasted when data is downloaded. For example,
		/// if a web call must happen in order to load data into a table
		/// view.
		/// </remarks>
		protected void FireRefreshEvent()
		{
			if (dataSourceRefreshed != null)
			{
				dataSourceRefreshed(this);
			}
		}

		/// <summary>
		/// A data source initialized event handler.
		/// </summary>
		public delegate void DataSourceInitializedHandler(DynamicViewDataSource dataSource);
		
		/// <summary>
		/// A data source refreshed handler.
		/// </summary>
		public delegate void DataSourceRefreshedHandler(DynamicViewDataSource dataSource);
	}
}
