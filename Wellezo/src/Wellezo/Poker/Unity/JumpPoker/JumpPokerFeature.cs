/*
 * Jump poker: joins a jump room at a chosen small blind and keeps moving the player on. Init loads
 * the saved small blind, registers navigation destinations for jumping and for failed jumps,
 * subscribes to table set-up and hand-cleared events, and requests the table list, whose stakes
 * fill jumpTableList before initialization finishes. A jumpNow destination, or a fold event at a
 * jump table, calls DoJump. The table set up after a jump is watched by idleCheck, which counts
 * idle hands at the end of each hand. Dispose undoes the subscriptions and registrations.
 */
using System.Collections.Generic;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.StateMachine;
using Wellezo.Casino.Utility;
using Wellezo.Casino;
using Wellezo.Core.Util;
using Wellezo.Poker.Features.TableList;
using Wellezo.Poker.Navigation;
using Wellezo.Poker.Smartfox;
using Wellezo.Poker.Table;
using Wellezo.Poker.Table.State;

namespace Wellezo.Poker.Unity.JumpPoker
{
	[CasinoFeature(JumpPokerFeature.Name, 0u)]
	public class JumpPokerFeature : Feature
	{
		public const string JumpNowDestination = "jumpNow";
		public const string Name = "feature.UnifiedClient.JumpPoker";
		public const string Channel = "JumpPoker";
		public const string WrongDestinationFormat = "JumpPokerFeature: {0} called with destination={1}. Expected={2}";
		/// <summary>
		/// Key of the jump stakes list inside the table list.
		/// </summary>
		private const string TableType = "unifiedJump";
		private const string JumpFailedDestination = "FindJumpFailed";
		private const string JumpSitFailPopup = "Jump Sit Failure Banner";
		private const string IdleKickTitle = "jump.table.idlekick.title";
		private const string IdleKickBody = "jump.table.idlekick.body";
		private const int DefaultJumpNowStandTimeMilliseconds = 3000;
		/// <summary>
		/// PlayerPrefs key for the chosen small blind.
		/// </summary>
		private const string SmallBlindPreferenceKey = "JumpPokerFeature.smallBlind";

		public JumpPokerIdleCheck idleCheck;
		/// <summary>
		/// Count of idle hands in a row, kept by idleCheck.
		/// </summary>
		public int numTimesIdle;
		/// <summary>
		/// Buy-in for the current small blind, taken from jumpTableList.
		/// </summary>
		public long minBuyIn;
		private long internalSmallBlind;
		/// <summary>
		/// Set by DoJump and cleared by the next table set-up or by a failed jump. While set, the
		/// next table to be set up counts as a jump table.
		/// </summary>
		public bool isJumpingToAnotherTable;
		private bool isAtJumpTable;
		private bool isWaitingForStandUp;
		private int jumpNowStandUpMaxAllowedTimeMilliseconds;
		private string jumpFailureReason;
		private bool didShowSitFailureBanner;
		private LobbyLoadAction currentLoadAction;

		/// <summary>
		/// Maps each jump small blind to its buy-in.
		/// </summary>
		public Dictionary<long, long> jumpTableList { get; private set; }
		/// <summary>
		/// True when the table list failed to load or had no jump stakes; smallBlind and minBuyIn
		/// then keep their earlier values.
		/// </summary>
		public bool isUsingDefaultValues { get; private set; }

		public long smallBlind
		{
			get { return internalSmallBlind; }
			set { internalSmallBlind = value; }
		}

		protected override void Init()
		{
			this.idleCheck = new JumpPokerIdleCheck();
			this.LoadPreferences();
			this.AddDestinationHandlers();
			TableSetupState.TableSetupStateComplete += this.HandleTableSetUp;
			TableState.HandCleared += this.HandleEndOfHand;
			// The table list is requested last, and its callback finishes initialization.
			CasinoApp.Instance.features.Request<TableListFeature>(TableListFeature.Name, this.OnTableListRetrieved);
		}

		protected override void Dispose(bool isDisposing)
		{
			if (isDisposing)
			{
				this.RemoveDestinationHandlers();
				TableSetupState.TableSetupStateComplete -= this.HandleTableSetUp;
				TableState.HandCleared -= this.HandleEndOfHand;
				this.idleCheck.Dispose();
			}
		}

		private void LoadPreferences()
		{
			// Read as an int, and 0 when nothing has been saved.
			this.smallBlind = UnityEngine.PlayerPrefs.GetInt(SmallBlindPreferenceKey, 0);
		}

		private void SavePreferences()
		{
			// Cast to int because PlayerPrefs stores ints.
			UnityEngine.PlayerPrefs.SetInt(SmallBlindPreferenceKey, (int)this.smallBlind);
		}

		private void OnTableListRetrieved(Feature loadedFeature, string name, bool success)
		{
			if (success)
			{
				this.UpdateJumpTableList((TableListFeature)loadedFeature);
			}
			else
			{
				this.isUsingDefaultValues = true;
			}
			// Initialization finishes successfully even when the table list failed, with default
			// values in use.
			this.FinishInitialization(true);
		}

		/// <summary>
		/// Example: stakes with small blinds 1 and 5 and buy-ins 100 and 500 give {1: 100, 5: 500}.
		/// A saved small blind of 2 is not a key, so smallBlind becomes the first key the
		/// dictionary enumerates and minBuyIn takes its buy-in. A later entry with the same small
		/// blind overwrites an earlier one.
		/// </summary>
		public void UpdateJumpTableList(TableListFeature feature)
		{
			this.jumpTableList = new Dictionary<long, long>();
			CheckableList tables = feature.TableList == null ? null : feature.TableList.GetValueOrDefault<CheckableList>(TableType);
			for (int i = 0; tables != null && i < tables.Count; i++)
			{
				CheckableDictionary stakes = (CheckableDictionary)tables[i];
				this.jumpTableList[stakes.GetValueOrDefault<long>(TableListFeature.SmallBlindKey)] = stakes.GetValueOrDefault<long>(TableListFeature.BuyInKey);
			}
			this.isUsingDefaultValues = this.jumpTableList.Count == 0;
			if (!this.isUsingDefaultValues && !this.jumpTableList.ContainsKey(this.smallBlind))
			{
				this.smallBlind = new List<long>(this.jumpTableList.Keys)[0];
			}
			if (!this.isUsingDefaultValues)
			{
				this.minBuyIn = this.jumpTableList[this.smallBlind];
			}
		}

		private void AddDestinationHandlers()
		{
			Service.Get<INavigationController>().AddDestination(JumpNowDestination, this.HandleJumpNowDestination);
			Service.Get<INavigationController>().AddDestination(JumpFailedDestination, this.HandleJumpFailedDestination);
		}

		private void RemoveDestinationHandlers()
		{
			Service.Get<INavigationController>().RemoveDestination(JumpNowDestination, this.HandleJumpNowDestination);
			Service.Get<INavigationController>().RemoveDestination(JumpFailedDestination, this.HandleJumpFailedDestination);
		}

		private void JoinedJump(State requestingState, string eventKey, object eventData)
		{
		}

		private void HandleJumpTableJoinedDestination(string destination, object data)
		{
		}

		private void HandleJumpIdleKickDestination(string destination, object data)
		{
		}

		/// <summary>
		/// The jump found no table: the player is jumping no more, and the router tells why.
		/// </summary>
		private void HandleJumpFailedDestination(string destination, object data)
		{
			this.isJumpingToAnotherTable = false;
			this.jumpFailureReason = data as string;
			PokerRouter.Instance.ShowFindTableFailurePopup(((PokerSession)SmartfoxConnectionManager.Instance.activeSession).stateMachine, this.jumpFailureReason);
		}

		private void HandleBustOutDestination(string destination, object data)
		{
		}

		private void HandleJumpNowDestination(string destination, object data)
		{
			// A call for any other destination logs a warning and does nothing.
			if (destination != JumpNowDestination)
			{
				Log.Warning(Channel, WrongDestinationFormat, "HandleJumpNowDestination", destination, JumpNowDestination);
				return;
			}
			this.DoJump();
		}

		/// <summary>
		/// Needs a PokerSession as the active session; without one nothing happens, not even
		/// saving. Otherwise the small blind is saved before the join so the choice persists.
		/// </summary>
		private void DoJump()
		{
			PokerSession session = SmartfoxConnectionManager.Instance.activeSession as PokerSession;
			if (session == null)
			{
				return;
			}
			this.SavePreferences();
			this.isJumpingToAnotherTable = true;
			session.JoinJumpRoom(this.smallBlind, this.minBuyIn);
		}

		private void ForceJumpIfStillSeated()
		{
		}

		/// <summary>
		/// The table set up after a jump is a jump table: the player's fold there jumps it on, and its idle hands
		/// are counted.
		/// </summary>
		private void HandleTableSetUp()
		{
			PokerTableFeature table = Service.Get<PokerTableFeature>();
			// Only a set-up that follows DoJump and has a table state machine counts as a jump
			// table. The flag is cleared either way, so a later ordinary table is not treated as
			// one.
			this.isAtJumpTable = this.isJumpingToAnotherTable && table != null && table.tableStateMachine != null;
			this.isJumpingToAnotherTable = false;
			if (this.isAtJumpTable)
			{
				// Each jump table set-up subscribes the fold handler and starts idle watching for
				// that table.
				table.tableStateMachine.SubscribeToGameEvents(this.OnGameEvent);
				this.idleCheck.Watch(table.tableStateMachine);
			}
		}

		private void OnGameEvent(string name, CheckableDictionary dictionary)
		{
			// A fold event starts the next jump at the same stakes.
			if (name == PokerTableFeature.FoldEvent)
			{
				this.DoJump();
			}
		}

		private void HandleUserStand()
		{
		}

		private void HandleNewHandDealt()
		{
		}

		private void HandleEndOfHand()
		{
			// Idle hands are counted only at jump tables.
			if (this.isAtJumpTable)
			{
				this.idleCheck.IdleCheck();
			}
		}

		private void ShowFailureBannerIfStanding()
		{
		}

		private void ReturnToLobby()
		{
		}

		private void ScreenLoadedHandler(string screenName)
		{
		}

		private void ShowJumpErrorPopup()
		{
		}

		private void HandleNewSmartfoxSession(SmartfoxSession oldSession, SmartfoxSession newSession)
		{
		}

		private enum LobbyLoadAction
		{
			ShowFindTableFailed = 0,
			ShowJumpIdleKick = 1,
			ShowBuyPage = 2,
		}
	}
}
