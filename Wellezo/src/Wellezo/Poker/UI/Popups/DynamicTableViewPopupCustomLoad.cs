using Wellezo.Casino.Unity.UI.Popups;
using UnityEngine;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Unity.UI.DynamicTable;

namespace Wellezo.Poker.UI.Popups
{
	public class DynamicTableViewPopupCustomLoad : PopupCustomLoad
	{
		public DynamicTableDataSource dynamicTableDataSource;

		private PopupCustomLoad.PopupLoaded customLoadCompleteCallback;
		private GameObject currentPopupInstance = null;

		public void Awake()
		{
		}

		/// <summary>
		/// Callback on each clean up when popup is fully completed to remove all event listeners and such
		/// </summary>
		public void OnDestroy()
		{
			this.dynamicTableDataSource.dataSourceInitialized -= this.TableViewInitialized;
			this.customLoadCompleteCallback = null;
		}

		/// <summary>
		/// Start to handle what is specific to custom load for this popup - get a component of interest and start listening for a specific event 
		/// and call the customLoadCompleteCallback once that happens to enable the popup and close the loading screen.
		/// </summary>
		/// <param name="popupInstance">Popup instance.</param>
		/// <param name="popupLoaded">Popup loaded.</param>
		public override void DoCustomLoad(GameObject popupInstance, PopupCustomLoad.PopupLoaded popupLoaded)
		{
			this.currentPopupInstance = popupInstance;
			this.customLoadCompleteCallback = popupLoaded;
			this.dynamicTableDataSource.dataSourceInitialized += this.TableViewInitialized;
		}

		private void TableViewInitialized(DynamicViewDataSource dataSource)
		{
			this.dynamicTableDataSource.dataSourceInitialized -= this.TableViewInitialized;
			this.customLoadCompleteCallback(this.currentPopupInstance);
		}
	}
}
