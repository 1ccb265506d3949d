/*
 * Holds the poker session's states together with the event names and payload keys they share.
 * PokerSession sends find and join events with CheckableDictionary payloads built from the Key
 * constants, and the states read the values back. Initialize starts the machine in LobbyState and
 * logs any event the current state does not handle. Dispose undoes that and clears the state, so a
 * later Initialize starts again from the lobby.
 */
using System;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.StateMachine;
using Wellezo.Core.Util;
using Wellezo.Poker.Smartfox.States;

namespace Wellezo.Poker.Smartfox
{
	public class PokerStateMachine : StateMachine, IDisposable
	{
		/// <summary>
		/// Event names for SendEvent. LobbyState handles the find events; AtTableState handles
		/// ReturnToLobby, FindJump and JumpIdleKick.
		/// </summary>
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

		/// <summary>
		/// Payload keys. FindTableFailure payloads also carry EventNameKey, naming the event that
		/// started the find.
		/// </summary>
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

		/// <summary>
		/// Keeps the unhandled-event logger from being added twice and lets Dispose remove it.
		/// </summary>
		private bool isInitialized;

		public PokerSession session { get; private set; }

		public PokerStateMachine(PokerSession session) : base("PokerStateMachine")
		{
			this.session = session;
		}
		
		public void Dispose()
		{
			if (this.isInitialized)
			{
				this.unhandledEventHandler -= this.UnhandledSfxEvent;
				this.isInitialized = false;
			}
			// Runs even when the machine was never initialized, leaving it with no state.
			this.RequestState(null);
		}
		
		/// <summary>
		/// Starts in the lobby; a machine already started keeps its state.
		/// </summary>
		public void Initialize()
		{
			if (this.isInitialized)
			{
				return;
			}
			this.isInitialized = true;
			this.unhandledEventHandler += this.UnhandledSfxEvent;
			this.RequestState(new LobbyState());
		}

        private void UnhandledSfxEvent(State requestingState, string eventKey, object eventData)
        {
            // requestingState may be null, in which case null is logged as the state name.
            Log.Warning(SmartfoxSession.Channel, "{0} not handled in state {1}", eventKey, requestingState == null ? null : requestingState.name);
        }
    }
}
