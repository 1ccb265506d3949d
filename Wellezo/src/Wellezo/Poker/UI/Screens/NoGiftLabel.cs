/*
 * Holds a label and a dynamic table data source reference that starts null, with a public
 * DataSourceRefreshed handler and a private label check.
 */
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.DynamicTable;
using UnityEngine;
using Wellezo.Casino.Unity.UI;

namespace Wellezo.Poker.UI.Screens
{
	public class NoGiftLabel : Behavior
	{
		public UILabel noGiftLabel;
		public DynamicTableDataSource currentDataSource = null;

		// Use this for initialization
		private void Start ()
		{
		}
        
		private void OnDestroy ()
		{
		}

		public void DataSourceRefreshed(DynamicViewDataSource dataSource)
		{
		}

		private void CheckNoGiftLabel()
		{
		}
	}
}
