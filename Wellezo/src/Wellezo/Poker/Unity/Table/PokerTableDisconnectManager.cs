/*
 * Works out what happened to the user's table across a reconnect and announces it. When the router
 * starts a reconnect, OnReconnectStarting notes the server and whether the user sat, but only if a
 * table and a poker session both exist. The first table state after that is read once: its
 * unreachable protect info, or else the server and seat, decides the case. The result is held as
 * queued info and fired to the banner handlers at once, or later through
 * FireQueuedTableReconnectInfo while queueing is on.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Smartfox;
using Wellezo.Poker.Player;
using Wellezo.Poker.Smartfox;
using Wellezo.Poker.Table;
using Wellezo.Poker.Table.State;

namespace Wellezo.Poker.Unity.Table
{
	[CasinoFeature(PokerTableDisconnectManager.Name)]
	public class PokerTableDisconnectManager : InstantFeature
	{
		public const string Name = "TableDisconnectManager";
		public const string LogChannel = "TableDisconnectManager";

		/// <summary>
		/// At most one info of each kind waits; a later info of the same kind replaces one still
		/// queued.
		/// </summary>
		private TableReconnectInfo queuedTableReconnectInfo;
		private UnreachableProtectTableReconnectInfo queuedUnreachableProtectTableReconnectInfo;
		/// <summary>
		/// True only between a reconnect start at a table and the next table state, so later table
		/// states are ignored.
		/// </summary>
		private bool isDisconnectStateValid = false;

		private int serverId = 0;
		private int roomId = 0;
		private bool isUserSeated;

		public delegate void TableReconnectedHandler(TableReconnectInfo reconnectInfo);
		public event TableReconnectedHandler TableReconnected;

		public delegate void UnreachableProtectTableReconnectedHandler(UnreachableProtectTableReconnectInfo reconnectInfo);
		public event UnreachableProtectTableReconnectedHandler UnreachableProtectTableReconnected;

		private bool isPostConstructed;
		/// <summary>
		/// Off by default, so infos fire as soon as they are known.
		/// </summary>
		private bool isQueueingEnabled;

		/// <summary>
		/// While set, the reconnect infos wait for FireQueuedTableReconnectInfo instead of firing at once.
		/// </summary>
		public bool isTableReconnectEventQueueingEnabled
		{
			set
			{
				isQueueingEnabled = value;
			}
		}

		/// <summary>
		/// Listens for the router's reconnects and for the table states that follow them.
		/// </summary>
		protected override void Init()
		{
			// Subscribes once even when Init runs again; Dispose clears the flag.
			if (!isPostConstructed)
			{
				PokerRouter.Instance.ReconnectStarting += OnReconnectStarting;
				TableState.TableStateReceived += OnNewTableState;
				TableReconnected += Wellezo.Poker.UI.Popups.TableReconnectedBanner.ShowBanner;
				UnreachableProtectTableReconnected += Wellezo.Poker.UI.Popups.TableReconnectedUnreachableProtectBanner.ShowBanner;
				isPostConstructed = true;
			}
			base.Init();
		}

		protected override void Dispose(bool disposing)
		{
			if (isPostConstructed)
			{
				PokerRouter.Instance.ReconnectStarting -= OnReconnectStarting;
				TableState.TableStateReceived -= OnNewTableState;
				isPostConstructed = false;
			}
			// Queued infos are dropped on dispose without firing.
			ClearQueuedTableReconnectInfo();
		}
		
		/// <summary>
		/// Notes the table the user was at when the connection dropped: its server and whether the user sat.
		/// </summary>
		public void OnReconnectStarting(bool usingBanner)
		{
			PokerTableFeature tableFeature = CasinoApp.Instance.features.GetFeature<PokerTableFeature>();
			PokerSession session = SmartfoxConnectionManager.Instance.activeSession as PokerSession;
			// A reconnect away from a table, or without a poker session, leaves nothing to compare
			// later.
			isDisconnectStateValid = tableFeature != null && tableFeature.tableStateMachine != null && session != null;
			if (!isDisconnectStateValid)
			{
				Logger("Reconnect starting away from a table");
				return;
			}
			// The server id is taken now, before the reconnect may connect to another server.
			serverId = session.currentServerId;
			isUserSeated = tableFeature.tableStateMachine.table.hasUserSeated;
			Logger("Reconnect starting at a table on server {0}, seated {1}", serverId, isUserSeated);
		}

		/// <summary>
		/// The first table state after a reconnect tells which case the reconnect is in.
		/// </summary>
		private void OnNewTableState(PokerTableData tableData)
		{
			if (!isDisconnectStateValid)
			{
				return;
			}
			// Cleared first, so only the first table state after the reconnect is read.
			isDisconnectStateValid = false;
			// When protect info is present, the protect path decides the case instead of the
			// server and seat.
			if (tableData.unreachableProtectInfo != null)
			{
				OnTableSetupComplete(tableData.unreachableProtectInfo);
				return;
			}
			PokerSession session = SmartfoxConnectionManager.Instance.activeSession as PokerSession;
			ReconnectCase reconnectCase;
			// Example: noted on server 3 and now on server 4 gives NewTable. The same server with
			// a seat in the new state gives SameTableStillSeated. The same server without a seat
			// gives SameTableStoodUp if the user sat before, else SameTableStillStanding. A
			// missing session counts as a new table.
			if (session == null || session.currentServerId != serverId)
			{
				reconnectCase = ReconnectCase.NewTable;
			}
			else if (tableData.userSeatNumber != PokerTableModel.UserNotSeated)
			{
				reconnectCase = ReconnectCase.SameTableStillSeated;
			}
			else
			{
				reconnectCase = isUserSeated ? ReconnectCase.SameTableStoodUp : ReconnectCase.SameTableStillStanding;
			}
			Logger("Reconnected: {0}", reconnectCase);
			queuedTableReconnectInfo = new TableReconnectInfo(reconnectCase);
			if (!isQueueingEnabled)
			{
				FireQueuedTableReconnectInfo();
			}
		}

		/// <summary>
		/// The server protected the user while unreachable: the hand went on without them or is still going.
		/// </summary>
		private void OnTableSetupComplete(UnreachableProtectInfo unreachableProtectInfo)
		{
			UnreachableProtectReconnectCase reconnectCase;
			// An unfinished hand is reported as in progress whatever the seat. A finished one
			// depends on whether the user sat when the reconnect started.
			if (!unreachableProtectInfo.handCompleted)
			{
				reconnectCase = UnreachableProtectReconnectCase.HandInProgress;
			}
			else
			{
				reconnectCase = isUserSeated ? UnreachableProtectReconnectCase.HandComplete : UnreachableProtectReconnectCase.HandCompleteSpectating;
			}
			Logger("Reconnected under unreachable protect: {0}, chips {1}", reconnectCase, unreachableProtectInfo.chipDelta);
			queuedUnreachableProtectTableReconnectInfo = new UnreachableProtectTableReconnectInfo(reconnectCase, unreachableProtectInfo.chipDelta);
			if (!isQueueingEnabled)
			{
				FireQueuedTableReconnectInfo();
			}
		}

		public void FireQueuedTableReconnectInfo()
		{
			// Both infos are read and cleared before firing, so nothing fires twice and a handler
			// that queues a new info keeps it.
			TableReconnectInfo reconnectInfo = queuedTableReconnectInfo;
			UnreachableProtectTableReconnectInfo unreachableProtectReconnectInfo = queuedUnreachableProtectTableReconnectInfo;
			ClearQueuedTableReconnectInfo();
			// An info with no subscriber is dropped rather than kept.
			if (reconnectInfo != null && TableReconnected != null)
			{
				TableReconnected(reconnectInfo);
			}
			if (unreachableProtectReconnectInfo != null && UnreachableProtectTableReconnected != null)
			{
				UnreachableProtectTableReconnected(unreachableProtectReconnectInfo);
			}
		}

		private void ClearQueuedTableReconnectInfo()
		{
			queuedTableReconnectInfo = null;
			queuedUnreachableProtectTableReconnectInfo = null;
		}
					
		private void Logger(string format, params object[] args)
		{
			Wellezo.Core.Util.Log.Info(Wellezo.Core.Util.LogUtil.ChannelMessage(LogChannel, format, args));
		}
	}
}
