using System.Runtime.CompilerServices;
using UnityEngine;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Poker.Player;
using Wellezo.Poker.Table;

namespace Wellezo.Poker.Unity.Table
{
	[CasinoFeature(PokerTableDisconnectManager.Name)]
	public class PokerTableDisconnectManager : InstantFeature
	{
		public const string Name = "TableDisconnectManager";
		public const string LogChannel = "TableDisconnectManager";

		private TableReconnectInfo queuedTableReconnectInfo;
		private UnreachableProtectTableReconnectInfo queuedUnreachableProtectTableReconnectInfo;
		private bool isDisconnectStateValid = false;

		private int serverId = 0;
		private int roomId = 0;
		private bool isUserSeated;

		public delegate void TableReconnectedHandler(TableReconnectInfo reconnectInfo);
		public event TableReconnectedHandler TableReconnected;

		public delegate void UnreachableProtectTableReconnectedHandler(UnreachableProtectTableReconnectInfo reconnectInfo);
		public event UnreachableProtectTableReconnectedHandler UnreachableProtectTableReconnected;

		private bool isPostConstructed;

		public bool isTableReconnectEventQueueingEnabled
		{
			set
			{
			}
		}

		protected override void Dispose(bool disposing)
		{
			
		}
		
		public void OnReconnectStarting(bool usingBanner)
		{
			
		}

		private void OnNewTableState(PokerTableData tableData)
		{
			
		}

		private void OnTableSetupComplete(UnreachableProtectInfo unreachableProtectInfo)
		{
			
		}

		public void FireQueuedTableReconnectInfo()
		{
			
		}

		private void ClearQueuedTableReconnectInfo()
		{
		}
					
		private void Logger(string format, params object[] args)
		{
			
		}
	}
}
