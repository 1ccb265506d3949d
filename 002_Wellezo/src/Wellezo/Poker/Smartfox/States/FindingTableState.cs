using System;
using UnityEngine;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Platform.Network;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.SmartFox.Packets.Request;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.StateMachine;
using Wellezo.Casino.Tracking;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Lobby;
using Wellezo.Poker.Smartfox;
using Wellezo.Poker.Table;
using Wellezo.Poker.Unity.Table;

namespace Wellezo.Poker.Smartfox.States
{
	public class FindingTableState : State, IStateEventHandler
	{
		public const string ConnectionError = "connection_error";
		public const string SameRoom = "same_table";

		public const string UnableToJoinTitle = "table.connectionerror.title";
		public const string UnableToJoinBody = "table.connectionerror.message";

		private const string ZTrackCounterTable = "table";
		private const string ZTrackKingdomTableAllocateFail = "table_allocation_failure";
		private const string ZTrackKingdomNewServerConnectFail = "new_server_connect_failure";
		private const string ZTrackKingdomTableAssigned = "table_assigned";
		private const string ZTrackKingdomJumpBustout = "jump_bust_out";
		private const string ZTrackGenusView = "view";
		private const string ZTrackGenusBustout = "bust_out";

		private int? newRoomId;

		private long? requestedSmallBlind;
		private long? requestedBigBlind;
		private string requestedSpeed;
		private int? requestedNumPlayers;
		private long? requestedBuyIn;
		private int? requestedRound; //Requested Shootout Tournament Round.
		private bool shouldBuyInForMax;
		private bool isFindingShootout;
		private bool isFindingJumpTable;
		private State previousState;
		
		private string initiatingEventKey;
		private object initiatingEventData;
		
		private JoinOk initiatingJoinOkPacket;

		private const long NoMaxBuyIn = 0;
		private const long BigBlindToMaxBuyIn = 20;
		private const int InvalidServerId = -1;

		private ServerTransitionState currentTransitionState;

		private ISmartFoxRequestPacket toSendOnNewServerConnected;

		private bool kickUserToLobbyOnJoinFail = false;

		public FindingTableState(JoinOk joinPacket) : base(null, null)
		{
		}

		public FindingTableState(State requestingState, string eventKey, object eventData) : base(null, null)
		{
		}

		override public void OnEnter()
		{
		}

		override public void OnExit()
		{
		}

		private void InitiateFromEventData()
		{
		}

		private void OnTableFeatureLoaded(Feature feature, string name, bool successful)
		{
		}


		private void FindSitNGoTournament()
		{
		}
		
		private void FindShootoutTournament()
		{
		}

		private void FindJumpTable()
		{
		}
		
		private void JoinFriendAtRoom()
		{
		}

		private void FindNormalTable()
		{
		}

		public void Execute(State requestingState, string eventKey, object eventData)
		{
		}

		public void OnHyperJoin(string commandKey, ISmartFoxPacket packet)
		{
		}

		public void OnFindRoom(string commandKey, ISmartFoxPacket packet)
		{
		}

		public void OnShootoutConfig(string commandKey, ISmartFoxPacket packet)
		{
		}

		public void OnRoomPicked(string commandKey, ISmartFoxPacket packet)
		{
		}

		public void OnJoinOk(string commandKey, ISmartFoxPacket packet)
		{
		}

		private void ShowSmartHammerError(string screenName)
        {
        }

        public void OnJoinKo(string commandKey, ISmartFoxPacket packet)
		{
			
		}

		public void OnFindRoomFailure(string commandKey, ISmartFoxPacket packet)
		{
		}
		
		private enum ServerTransitionState 
		{
			None,
			Started,
			RTL,
			SFXConnect,
			SFXLogin,
			SendCacheRequest
		}

		private void HandleFindJumpRoomFailure()
        {
        }

        private void JumpBustOut()
        {
        }

        private void NotifyFailure()
		{
		}
		
		private void SetServerTransitionFlowState(ServerTransitionState state) 
		{
		}
		
		private void ServerTransitionFlowStart(ISmartFoxRequestPacket requestToSend) 
		{
		}
		
		private void ServerTransitionFlowFailed() 
		{
		}
		
		private void ServerTransitionFlowEnd() 
		{
		}
		
		private void OnSmartfoxConnected() 
		{
		}
		
		private void OnSmartfoxConnectFailed(DisconnectReason reason, Exception e) 
		{
		}
		
		private void OnSmartfoxLogInSuccess() 
		{
		}
		
		private void OnSmartfoxLogInFailure(string reason) 
		{
		}
		
		private void NotifyFailure(string failureReason) 
		{
		}

		private void TrackCounter(string kingdom, string family, string genus, string milestone)
		{
		}
	}
}
