using System;
using Wellezo.Casino.StateMachine;
using Wellezo.Poker.Smartfox.States;

namespace Wellezo.Poker.Smartfox
{
	public class PokerStateMachine : StateMachine, IDisposable
	{
		public const string LoggedIn = "LoggedIn";
		public const string PlayNow = "PlayNow";
		public const string FindRoom = "FindRoom";
		public const string FindAndBuy = "FindAndBuy";
		public const string FindSitNGo = "FindSitNGo";
		public const string FindShootout = "FindShootout";
		public const string FindJump = "FindJump";
		public const string JumpBustOut = "JumpBustOut";
		public const string JumpIdleKick = "JumpIdleKick";
		public const string ReturnToLobby = "ReturnToLobby";

		public const string FindingTable = "FindingTable";

		public const string FindTableFailure = "FindTableFailure";
		public const string JumpSitFailure = "JumpSitFailure";

		public const string JoinedNormalTable = "JoinNormal";
		public const string JoinedJumpTable = "JoinJump";
		public const string LiveJoinRoom = "LiveJoin";
		
		public const string FindingTableStateExit = "FindingTableStateExit";

		public const string MaxPlayersKey = "maxPlayers";
		public const string SmallBlindKey = "smallBlind";
		public const string BigBlindKey = "bigBlind";
		public const string SpeedKey = "speed";
		public const string BuyInKey = "buyIn";
		public const string EventNameKey = "eventName";
		public const string RoundKey = "round";
		public const string FriendZidKey = "friendZid";
		public const string ServerIdKey = "serverId";
		public const string RoomIdKey = "roomId";

		private bool isInitialized;

		public PokerStateMachine(PokerSession session)
		{
		}
		
		public void Dispose()
		{
		}
		
		public void Initialize()
		{
		}

        private void UnhandledSfxEvent(State requestingState, string eventKey, object eventData)
        {
        }
    }
}
