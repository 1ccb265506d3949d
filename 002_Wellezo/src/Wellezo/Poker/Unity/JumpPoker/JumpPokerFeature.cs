using System.Collections.Generic;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.StateMachine;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Features.TableList;

namespace Wellezo.Poker.Unity.JumpPoker
{
	[CasinoFeature(JumpPokerFeature.Name, 0u)]
	public class JumpPokerFeature : Feature
	{
		public const string JumpNowDestination = "jumpNow";
		public const string Name = "feature.UnifiedClient.JumpPoker";
		public const string Channel = "JumpPoker";
		public const string WrongDestinationFormat = "JumpPokerFeature: {0} called with destination={1}. Expected={2}";
		private const string TableType = "unifiedJump";
		private const string JumpFailedDestination = "FindJumpFailed";
		private const string JumpSitFailPopup = "Jump Sit Failure Banner";
		private const string IdleKickTitle = "jump.table.idlekick.title";
		private const string IdleKickBody = "jump.table.idlekick.body";
		private const int DefaultJumpNowStandTimeMilliseconds = 3000;

		public JumpPokerIdleCheck idleCheck;
		public int numTimesIdle;
		public long minBuyIn;
		private long internalSmallBlind;
		public bool isJumpingToAnotherTable;
		private bool isWaitingForStandUp;
		private int jumpNowStandUpMaxAllowedTimeMilliseconds;
		private string jumpFailureReason;
		private bool didShowSitFailureBanner;
		private LobbyLoadAction currentLoadAction;

		public Dictionary<long, long> jumpTableList { get; private set; }
		public bool isUsingDefaultValues { get; private set; }

		public long smallBlind
		{
			get { return internalSmallBlind; }
			set { internalSmallBlind = value; }
		}

		protected override void Init()
		{
		}

		protected override void Dispose(bool isDisposing)
		{
		}

		private void LoadPreferences()
		{
		}

		private void SavePreferences()
		{
		}

		private void OnTableListRetrieved(Feature loadedFeature, string name, bool success)
		{
		}

		public void UpdateJumpTableList(TableListFeature feature)
		{
		}

		private void AddDestinationHandlers()
		{
		}

		private void RemoveDestinationHandlers()
		{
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

		private void HandleJumpFailedDestination(string destination, object data)
		{
		}

		private void HandleBustOutDestination(string destination, object data)
		{
		}

		private void HandleJumpNowDestination(string destination, object data)
		{
		}

		private void DoJump()
		{
		}

		private void ForceJumpIfStillSeated()
		{
		}

		private void OnGameEvent(string name, CheckableDictionary dictionary)
		{
		}

		private void HandleUserStand()
		{
		}

		private void HandleNewHandDealt()
		{
		}

		private void HandleEndOfHand()
		{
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
