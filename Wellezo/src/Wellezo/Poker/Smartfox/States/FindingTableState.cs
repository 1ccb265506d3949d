/*
 * Finds and joins a poker table for one find event, or takes over a game room the user was put in
 * from the lobby. OnEnter registers session handlers for the room-finding answers and OnExit
 * removes them, so these answers reach this state only while it is current. Each find sends a
 * request, and the room named in the answer is joined with SuperJoin. A shootout first asks for
 * its config, then for a picked room. The joinOK moves the machine to AtTableState with the
 * buy-in. A room on another server is joined by connecting and logging in there first, with the
 * join request held until that login succeeds. Failures go to the router as a FindTableFailure
 * event, and the machine returns to the state that asked.
 */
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
using HyperJoin = Wellezo.Casino.Platform.SmartFox.Packets.Request.HyperJoin;

namespace Wellezo.Poker.Smartfox.States
{
	public class FindingTableState : State, IStateEventHandler
	{
		/// <summary>
		/// Failure reason used when the server gives no message.
		/// </summary>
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

		/// <summary>
		/// Room the pending join targets; it is copied to session.roomId only when the joinOK
		/// arrives.
		/// </summary>
		private int? newRoomId;

		/// <summary>
		/// Request values taken from the event payload; each is set only when the payload yields a
		/// value.
		/// </summary>
		private long? requestedSmallBlind;
		private long? requestedBigBlind;
		private string requestedSpeed;
		private int? requestedNumPlayers;
		private long? requestedBuyIn;
		private int? requestedRound; //Requested Shootout Tournament Round.
		private bool shouldBuyInForMax;
		private bool isFindingShootout;
		private bool isFindingJumpTable;
		/// <summary>
		/// State to return to on failure. It is null for the joinOK constructor, and a new
		/// LobbyState is used then.
		/// </summary>
		private State previousState;
		
		private string initiatingEventKey;
		private object initiatingEventData;
		
		/// <summary>
		/// Set by the constructor for a room joined from the lobby, and replaced by the joinOK that
		/// completes a find.
		/// </summary>
		private JoinOk initiatingJoinOkPacket;

		private const long NoMaxBuyIn = 0;
		/// <summary>
		/// Buying in for the maximum asks for 20 big blinds: a big blind of 200 gives a
		/// buyInMaximum of 4000.
		/// </summary>
		private const long BigBlindToMaxBuyIn = 20;
		private const int InvalidServerId = -1;

		/// <summary>
		/// None while no server move is in progress; OnJoinOk ignores a joinOK under any other
		/// value.
		/// </summary>
		private ServerTransitionState currentTransitionState;

		/// <summary>
		/// Join request held while connecting to another server, and sent once the login there
		/// succeeds.
		/// </summary>
		private ISmartFoxRequestPacket toSendOnNewServerConnected;

		/// <summary>
		/// Stays false here, so every failure reports it as false.
		/// </summary>
		private bool kickUserToLobbyOnJoinFail = false;

		/// <summary>
		/// For a game room the server put the user in: OnEnter replays the packet through OnJoinOk.
		/// </summary>
		public FindingTableState(JoinOk joinPacket) : base(null, null)
		{
			this.initiatingJoinOkPacket = joinPacket;
		}

		public FindingTableState(State requestingState, string eventKey, object eventData) : base(null, null)
		{
			this.previousState = requestingState;
			this.initiatingEventKey = eventKey;
			this.initiatingEventData = eventData;
		}

		private PokerSession session
		{
			get { return ((PokerStateMachine)this.parentStateMachine).session; }
		}

		override public void OnEnter()
		{
			// While this state is current, failure and exit events go to PokerRouter.
			this.AddEventHandler(PokerStateMachine.FindTableFailure, PokerRouter.Instance);
			this.AddEventHandler(PokerStateMachine.FindingTableStateExit, PokerRouter.Instance);
			this.session.AddResponseHandler(Wellezo.Casino.Platform.SmartFox.Packets.Response.FindRoom.Command, this.OnFindRoom);
			this.session.AddResponseHandler(FindRoomFailure.Command, this.OnFindRoomFailure);
			this.session.AddResponseHandler(RoomPicked.Command, this.OnRoomPicked);
			this.session.AddResponseHandler(JoinOk.Command, this.OnJoinOk);
			this.session.AddResponseHandler(JoinKo.Command, this.OnJoinKo);
			this.session.AddResponseHandler(ShootoutConfig.Command, this.OnShootoutConfig);
			if (this.initiatingJoinOkPacket != null)
			{
				this.OnJoinOk(JoinOk.Command, this.initiatingJoinOkPacket);
			}
			else
			{
				this.InitiateFromEventData();
			}
		}

		override public void OnExit()
		{
			this.session.RemoveResponseHandler(Wellezo.Casino.Platform.SmartFox.Packets.Response.FindRoom.Command, this.OnFindRoom);
			this.session.RemoveResponseHandler(FindRoomFailure.Command, this.OnFindRoomFailure);
			this.session.RemoveResponseHandler(RoomPicked.Command, this.OnRoomPicked);
			this.session.RemoveResponseHandler(JoinOk.Command, this.OnJoinOk);
			this.session.RemoveResponseHandler(JoinKo.Command, this.OnJoinKo);
			this.session.RemoveResponseHandler(ShootoutConfig.Command, this.OnShootoutConfig);
			// Sent last, after the handlers are removed, so no answer can reach this state any
			// more.
			this.parentStateMachine.SendEvent(PokerStateMachine.FindingTableStateExit, null);
		}

		private void InitiateFromEventData()
		{
			// A missing or non-dictionary payload becomes an empty one, so every request field
			// falls back to its default.
			CheckableDictionary eventData = this.initiatingEventData as CheckableDictionary ?? new CheckableDictionary();
			long value;
			int number;
			// A field stays null unless its key yields a value; the ?? 0 in the requests then
			// sends 0 for it.
			if (eventData.TryGetValueAs(PokerStateMachine.MaxPlayersKey, 0, out number))
			{
				this.requestedNumPlayers = number;
			}
			if (eventData.TryGetValueAs(PokerStateMachine.SmallBlindKey, 0L, out value))
			{
				this.requestedSmallBlind = value;
			}
			if (eventData.TryGetValueAs(PokerStateMachine.BigBlindKey, 0L, out value))
			{
				this.requestedBigBlind = value;
			}
			if (eventData.TryGetValueAs(PokerStateMachine.BuyInKey, 0L, out value))
			{
				this.requestedBuyIn = value;
			}
			if (eventData.TryGetValueAs(PokerStateMachine.RoundKey, 0, out number))
			{
				this.requestedRound = number;
			}
			this.requestedSpeed = eventData.GetValueOrDefault<string>(PokerStateMachine.SpeedKey);
			// The event key picks the request. An unknown key sends nothing, and the state waits.
			switch (this.initiatingEventKey)
			{
				case PokerStateMachine.FindAndBuy:
					this.shouldBuyInForMax = true;
					this.FindNormalTable();
					break;
				case PokerStateMachine.FindRoom:
					this.FindNormalTable();
					break;
				case PokerStateMachine.PlayNow:
					this.session.SendMessage(new HyperPlayNow());
					break;
				case PokerStateMachine.LiveJoinRoom:
					this.JoinFriendAtRoom();
					break;
				case PokerStateMachine.FindSitNGo:
					this.FindSitNGoTournament();
					break;
				case PokerStateMachine.FindShootout:
					this.isFindingShootout = true;
					this.FindShootoutTournament();
					break;
				case PokerStateMachine.FindJump:
					this.isFindingJumpTable = true;
					this.FindJumpTable();
					break;
			}
		}

		private void OnTableFeatureLoaded(Feature feature, string name, bool successful)
		{
		}


		/// <summary>
		/// A Sit-n-Go table is asked for as a normal one, with the tournament fee as its buy-in.
		/// </summary>
		private void FindSitNGoTournament()
		{
			this.FindNormalTable();
		}
		
		/// <summary>
		/// Asks for the shootout's configuration; the room of the user's round is picked once it is there, to sit
		/// at with the shootout's buy-in.
		/// </summary>
		private void FindShootoutTournament()
		{
			this.session.SendMessage(new GetShootoutConfig());
		}

		private void FindJumpTable()
		{
			HyperFindJumpRoom request = new HyperFindJumpRoom();
			// The jump request carries only the small blind, or 0 when none was given.
			request.smallBlind = this.requestedSmallBlind ?? 0;
			this.session.SendMessage(request);
		}
		
		private void JoinFriendAtRoom()
		{
			// The cast expects a dictionary, as PokerSession.JoinFriendAtRoom sends.
			CheckableDictionary eventData = (CheckableDictionary)this.initiatingEventData;
			int serverId = eventData.GetValueOrDefault(PokerStateMachine.ServerIdKey, InvalidServerId);
			this.newRoomId = eventData.GetValueOrDefault(PokerStateMachine.RoomIdKey, 0);
			HyperJoin request = new HyperJoin();
			request.room = this.newRoomId;
			request.server = serverId;
			request.friend = eventData.GetValueOrDefault<string>(PokerStateMachine.FriendZidKey);
			// A missing server id (-1) or the current server sends the join on this connection;
			// any other id moves the session there first. Example: connected to server 2 with
			// serverId 5, the join waits for the login on server 5.
			if (serverId != InvalidServerId && serverId != this.session.currentServerId)
			{
				this.ServerTransitionFlowStart(request);
			}
			else
			{
				this.session.SendMessage(request);
			}
		}

		/// <summary>
		/// Asks for a room with the requested stakes; buying in at the maximum caps the buy-in at
		/// BigBlindToMaxBuyIn big blinds.
		/// </summary>
		private void FindNormalTable()
		{
			Wellezo.Casino.Platform.SmartFox.Packets.Request.FindRoom request = new Wellezo.Casino.Platform.SmartFox.Packets.Request.FindRoom();
			request.autoJoin = false;
			// Missing values go out as 0. autoJoin is off, so the answer comes back as findRoom
			// and this state sends the SuperJoin.
			request.maxPlayers = this.requestedNumPlayers ?? 0;
			request.smallBlind = this.requestedSmallBlind ?? 0;
			request.bigBlind = this.requestedBigBlind ?? 0;
			request.buyIn = this.requestedBuyIn ?? 0;
			request.speed = this.requestedSpeed;
			request.buyInMaximum = this.shouldBuyInForMax ? request.bigBlind * BigBlindToMaxBuyIn : NoMaxBuyIn;
			this.session.SendMessage(request);
		}

		/// <summary>
		/// This state handles no machine events of its own.
		/// </summary>
		public void Execute(State requestingState, string eventKey, object eventData)
		{
		}

		/// <summary>
		/// The room is on the server named in the packet: join it there with the packet's signature.
		/// </summary>
		public void OnHyperJoin(string commandKey, ISmartFoxPacket packet)
		{
			Wellezo.Casino.Platform.SmartFox.Packets.Response.HyperJoin hyperJoin = (Wellezo.Casino.Platform.SmartFox.Packets.Response.HyperJoin)packet;
			HyperJoin request = new HyperJoin();
			request.room = hyperJoin.room;
			request.server = hyperJoin.server;
			request.roomType = hyperJoin.roomType;
			request.pass = hyperJoin.signature;
			request.timestamp = hyperJoin.timestamp;
			this.newRoomId = hyperJoin.room;
			// A null server, or the current one, joins on this connection; any other server is
			// moved to first, as in JoinFriendAtRoom.
			if (hyperJoin.server != null && hyperJoin.server.Value != this.session.currentServerId)
			{
				this.ServerTransitionFlowStart(request);
			}
			else
			{
				this.session.SendMessage(request);
			}
		}

		public void OnFindRoom(string commandKey, ISmartFoxPacket packet)
		{
			Wellezo.Casino.Platform.SmartFox.Packets.Response.FindRoom findRoom = (Wellezo.Casino.Platform.SmartFox.Packets.Response.FindRoom)packet;
			// The room id is noted now so that roomId can be set when the join succeeds.
			this.newRoomId = findRoom.roomIdToJoin;
			SuperJoin request = new SuperJoin();
			request.roomToJoin = findRoom.roomIdToJoin;
			this.session.SendMessage(request);
		}

		public void OnShootoutConfig(string commandKey, ISmartFoxPacket packet)
		{
			// Config packets are ignored unless this find is for a shootout.
			if (!this.isFindingShootout)
			{
				return;
			}
			ShootoutConfig config = (ShootoutConfig)packet;
			// The shootout's buy-in replaces the payload's, so AtTableState sits with it.
			this.requestedBuyIn = config.buyIn;
			PickRoom request = new PickRoom();
			request.shootoutId = config.shootoutId;
			request.shootoutVersionId = config.shootoutIdVersion;
			this.session.SendMessage(request);
		}

		public void OnRoomPicked(string commandKey, ISmartFoxPacket packet)
		{
			RoomPicked roomPicked = (RoomPicked)packet;
			this.newRoomId = roomPicked.roomIdToJoin;
			SuperJoin request = new SuperJoin();
			request.roomToJoin = roomPicked.roomIdToJoin;
			this.session.SendMessage(request);
		}

		/// <summary>
		/// The table is joined: later messages go to its room and the machine is at the table.
		/// </summary>
		public void OnJoinOk(string commandKey, ISmartFoxPacket packet)
		{
			if (this.currentTransitionState != ServerTransitionState.None)
			{
				// The lobby of the new server, joined on the way to the table.
				return;
			}
			// The packet is kept. When no room id was noted (a room joined from the lobby),
			// session.roomId is left as it is.
			this.initiatingJoinOkPacket = (JoinOk)packet;
			if (this.newRoomId != null)
			{
				this.session.roomId = this.newRoomId.Value;
			}
			// The buy-in is the room's maxBuyIn for FindAndBuy and otherwise the requested buy-in,
			// which may be null.
			this.parentStateMachine.RequestState(new AtTableState(null) { joinOk = this.initiatingJoinOkPacket, buyInAmount = this.shouldBuyInForMax ? this.initiatingJoinOkPacket.maxBuyIn : this.requestedBuyIn });
		}

		private void ShowSmartHammerError(string screenName)
        {
        }

        public void OnJoinKo(string commandKey, ISmartFoxPacket packet)
		{
			this.NotifyFailure(((JoinKo)packet).errorMessage ?? ConnectionError);
		}

		public void OnFindRoomFailure(string commandKey, ISmartFoxPacket packet)
		{
			this.NotifyFailure();
		}
		
		/// <summary>
		/// Steps of a move to another server; only None is tested, and the other values record
		/// progress.
		/// </summary>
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
			this.NotifyFailure(ConnectionError);
		}
		
		private void SetServerTransitionFlowState(ServerTransitionState state) 
		{
			this.currentTransitionState = state;
		}
		
		/// <summary>
		/// The room is on another server: connect and log in there, then send the request kept for it.
		/// </summary>
		private void ServerTransitionFlowStart(ISmartFoxRequestPacket requestToSend) 
		{
			// The cast expects a HyperJoin, which both callers pass.
			HyperJoin hyperJoin = (HyperJoin)requestToSend;
			this.toSendOnNewServerConnected = requestToSend;
			this.SetServerTransitionFlowState(ServerTransitionState.Started);
			// The session events are subscribed only for the move and removed in
			// ServerTransitionFlowEnd, on success or failure alike.
			this.session.connected += this.OnSmartfoxConnected;
			this.session.disconnected += this.OnSmartfoxConnectFailed;
			this.session.loggedIn += this.OnSmartfoxLogInSuccess;
			this.session.loginFailure += this.OnSmartfoxLogInFailure;
			this.SetServerTransitionFlowState(ServerTransitionState.SFXConnect);
			// A null server falls back to -1, which ConnectToServer treats as an unknown server.
			this.session.ConnectToServer(hyperJoin.server ?? InvalidServerId);
		}
		
		private void ServerTransitionFlowFailed() 
		{
			this.ServerTransitionFlowEnd();
			this.NotifyFailure(ConnectionError);
		}
		
		private void ServerTransitionFlowEnd() 
		{
			this.session.connected -= this.OnSmartfoxConnected;
			this.session.disconnected -= this.OnSmartfoxConnectFailed;
			this.session.loggedIn -= this.OnSmartfoxLogInSuccess;
			this.session.loginFailure -= this.OnSmartfoxLogInFailure;
			this.toSendOnNewServerConnected = null;
			this.SetServerTransitionFlowState(ServerTransitionState.None);
		}
		
		private void OnSmartfoxConnected() 
		{
			this.SetServerTransitionFlowState(ServerTransitionState.SFXLogin);
		}
		
		private void OnSmartfoxConnectFailed(DisconnectReason reason, Exception e) 
		{
			this.ServerTransitionFlowFailed();
		}
		
		private void OnSmartfoxLogInSuccess() 
		{
			// The request is read before ServerTransitionFlowEnd clears it. Ending first also
			// resets the step to None, so the table's joinOK is accepted.
			ISmartFoxRequestPacket request = this.toSendOnNewServerConnected;
			this.SetServerTransitionFlowState(ServerTransitionState.SendCacheRequest);
			this.ServerTransitionFlowEnd();
			this.session.SendMessage(request);
		}
		
		private void OnSmartfoxLogInFailure(string reason) 
		{
			this.ServerTransitionFlowFailed();
		}
		
		/// <summary>
		/// Reports the failure, with the event that started the find, to the router, then goes back to the state that
		/// asked for the table.
		/// </summary>
		private void NotifyFailure(string failureReason) 
		{
			// The machine is read up front, since RequestState exits this state.
			StateMachine machine = this.parentStateMachine;
			CheckableDictionary failure = new CheckableDictionary();
			// initiatingEventKey is null for a room joined from the lobby.
			failure.Add(PokerStateMachine.EventNameKey, this.initiatingEventKey);
			failure.Add(PokerRouter.FindTableFailureReasonKey, failureReason);
			failure.Add(PokerRouter.FindTableFailureKickUserFlagKey, this.kickUserToLobbyOnJoinFail);
			machine.SendEvent(PokerStateMachine.FindTableFailure, failure);
			// Requested after the failure event. A new lobby state is used when no previous state
			// was kept.
			machine.RequestState(this.previousState ?? new LobbyState());
		}

		private void TrackCounter(string kingdom, string family, string genus, string milestone)
		{
		}
	}
}
