/*
 * Connects a poker client to a SmartFox game server and hands game requests to its state machine.
 * LogIn keeps the login request and asks an endpoint for the server list.
 * HandleSmartfoxEPRequestSuccess builds per-id server information and a preferred server per type
 * from that list, then connects. OnConnected sends the kept login, and the shared packet handler
 * answers logOK by joining the lobby room. A joinOK that arrives while not logged in completes the
 * login, and a joinKO at that point fails it. The game commands send no packets themselves but
 * pass events with CheckableDictionary payloads to the PokerStateMachine, whose states do the
 * finding and joining.
 */
using System.Collections.Generic;
using Wellezo.Casino.Auth;
using Wellezo.Casino.Network;
using Wellezo.Casino.Platform.Network;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.SmartFox.Packets.Request;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.Utility;
using Wellezo.Core.Util;
using Wellezo.Poker.Requests;
using Wellezo.Poker.Smartfox.States;
using Wellezo.Poker.StatTracking;

namespace Wellezo.Poker.Smartfox
{
	public class PokerSession : SmartfoxSession
	{
		/// <summary>
		/// Room id 1 is both the lobbyId the base session reports and the room JoinLobby joins.
		/// </summary>
		public const int LobbyRoomId = 1;
		public const string Zone = "TexasHoldemUp";
		public const int DefaultSmartfoxProtocolVersion = 10;

		/// <summary>
		/// Failure key used whenever no server message is available: a failed server list request,
		/// an unknown server id, or a logKO or joinKO with a null message.
		/// </summary>
		private const string DefaultLoginFailedBodykey = "errorcode.message.-1";
		private const long NoBuyIn = 0;
		/// <summary>
		/// Value of currentServerId before any connection, and the id passed to
		/// ConnectToServer(int) when no server fits; the lookup of that id then fails and a login
		/// failure is reported.
		/// </summary>
		private const int NoValidServer = -1;

		/// <summary>
		/// Kept from LogIn until LogOut, so every new connection, including one to another server,
		/// sends it again from OnConnected.
		/// </summary>
		private Login loginRequest;
		private CheckableDictionary endpointVariables;
		/// <summary>
		/// Server type last asked for; Normal at start, and used again for the connect after each
		/// new server list.
		/// </summary>
		private ServerInformation.ServerType typeToJoin;
		/// <summary>
		/// Rebuilt from each server list response; the keys are the list's entry keys parsed as
		/// integers.
		/// </summary>
		private Dictionary<int, ServerInformation> serverIdToInformation;
		/// <summary>
		/// First server id seen for each type, in the order the list enumerates.
		/// </summary>
		private Dictionary<ServerInformation.ServerType, int> preferredServerPerType;
		
		public bool zTrackConnectingViaLiveJoin;
		
		/// <summary>
		/// Keys read from the server list payload: the sfxlist entry maps server ids to
		/// dictionaries holding address, port, type and user count.
		/// </summary>
		private const string SfxListKey = "sfxlist";
		private const string SfxKey = "sfx";
		private const string SfxPortKey = "port";
		private const string SfxTypeKey = "sfxtype";
		private const string SfxTotalUsersKey = "totalUsers";

		#region Events
		public event GetServerListRequestSentHandler GetServerListRequestSent;
		public event GetServerListRequestSuccessHandler GetServerListRequestSucceeded;
		public event GetServerListRequestFailureHandler GetServerListRequestFailed;

		public event SmartfoxConnectionStartHandler SmartfoxConnectionStarted;

		public event SmartfoxLoginRequestSentHandler SmartfoxLoginRequestSent;

		public event SmartfoxLogKOHandler SmartfoxLogKo;	

		public delegate void LeaguesUserInfoReceivedEventHandler(string commandName, ISmartFoxPacket packet);

		/// <summary>
		/// Raised for each leagues user information packet of a session registered for it.
		/// </summary>
		public static event LeaguesUserInfoReceivedEventHandler LeaguesUserInfoReceived;

		#endregion

		#region Properties
		/// <summary>
		/// Sum of the totalUsers of every listed server; reset to 0 with each new server list.
		/// </summary>
		public long onlineUserCount { get; private set; }
		public PokerStateMachine stateMachine { get; private set; }

		public override Wellezo.Casino.StateMachine.StateMachine CurrentState {
			get { return this.stateMachine; }
		}

		/// <summary>
		/// Id of the server last connected to; it stays NoValidServer until ConnectToServer finds
		/// an entry, and a failed lookup leaves it unchanged.
		/// </summary>
		public int currentServerId { get; private set; }
		#endregion

		public delegate void GetServerListRequestSentHandler();
		public delegate void GetServerListRequestSuccessHandler();
		public delegate void GetServerListRequestFailureHandler(int error);

		public delegate void SmartfoxConnectionStartHandler();

		public delegate void SmartfoxLoginRequestSentHandler();

		public delegate void SmartfoxLogKOHandler(string errorMessage);

		public override int lobbyId
		{
			get { return LobbyRoomId; }
		}

		/// <summary>
		/// The state machine is built here but starts only in SetSessionActivated; the login and
		/// join handler is registered before any connection.
		/// </summary>
		public PokerSession() {
			this.zone = Zone;
			this.typeToJoin = ServerInformation.ServerType.Normal;
			this.currentServerId = NoValidServer;
			this.serverIdToInformation = new Dictionary<int, ServerInformation>();
			this.preferredServerPerType = new Dictionary<ServerInformation.ServerType, int>();
			this.stateMachine = new PokerStateMachine(this);
			this.heartbeatController = new ServerHeartbeatController(this);
			this.AddResponseHandlers();
		}

		private void AddResponseHandlers()
		{
			// One handler takes all four login and join answers and switches on the command name.
			this.AddResponseHandler(new string[] { LogOk.Command, LogKo.Command, JoinOk.Command, JoinKo.Command }, this.HandleSmartfoxPacket);
		}

		/// <summary>
		/// Keeps the login for when a connection is made, then fetches the server list and connects to the
		/// preferred server; an open connection gets the login at once.
		/// </summary>
		public override void LogIn(Login loginRequest, string zone) {
			// Stored before the connected check so that OnConnected can send it once a connection
			// opens.
			this.loginRequest = loginRequest;
			this.zone = zone;
			// When already connected, the server list is skipped and the login goes out at once on
			// this connection.
			if (this.isConnected) {
				this.SendLoginRequest();
				return;
			}
			GetSfxServersRequest request = new GetSfxServersRequest();
			// On success the session connects to the preferred server of typeToJoin; on failure a
			// login failure is reported.
			request.Send(null, this.HandleSmartfoxEPRequestSuccess, this.HandleSmartfoxEPRequestFailure);
			if (this.GetServerListRequestSent != null) {
				this.GetServerListRequestSent();
			}
		}

		/// <summary>
		/// The kept login is dropped, so that it is not sent again on a later connection.
		/// </summary>
		public override void LogOut() {
			this.loginRequest = null;
			base.LogOut();
		}

		/// <summary>
		/// Only the first disposing call disposes the state machine; the base class runs on every
		/// call.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && !this.disposed) {
				this.stateMachine.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Game Commands
		public void JoinRoom() {
			// The empty payload is enough: FindingTableState answers PlayNow with a HyperPlayNow
			// request.
			this.stateMachine.SendEvent(PokerStateMachine.PlayNow, new CheckableDictionary());
		}
		
		public void JoinRoom(int maxPlayers, long smallBlind, long bigBlind, string speed) {
			// NoBuyIn sends a buy-in of 0, and AtTableState leaves a zero buy-in out of the table
			// data.
			this.SendJoinEvent(maxPlayers, smallBlind, bigBlind, speed, NoBuyIn, PokerStateMachine.FindRoom);
		}
		
		public void JoinRoomAndBuyInAtMax(int maxPlayers, long smallBlind, long bigBlind, string speed)
		{
			// Same payload as FindRoom. The event name makes FindingTableState ask for a maximum
			// of 20 big blinds and sit with the joined room's maxBuyIn.
			this.SendJoinEvent(maxPlayers, smallBlind, bigBlind, speed, NoBuyIn, PokerStateMachine.FindAndBuy);
		}
		
		/// <summary>
		/// Unlike the other finds, this payload has no EventNameKey. The server and room ids decide
		/// whether FindingTableState first moves the session to another server.
		/// </summary>
		public void JoinFriendAtRoom(string friendZid, int serverId, int roomId)
		{
			CheckableDictionary eventData = new CheckableDictionary();
			eventData.Add(PokerStateMachine.FriendZidKey, friendZid);
			eventData.Add(PokerStateMachine.ServerIdKey, serverId);
			eventData.Add(PokerStateMachine.RoomIdKey, roomId);
			this.stateMachine.SendEvent(PokerStateMachine.LiveJoinRoom, eventData);
		}
		
		public void JoinSitNGoTournament(int maxPlayers, long smallBlind, long bigBlind, string speed, long buyIn)
		{
			// The buy-in here is the tournament fee, sent in the FindRoom request.
			this.SendJoinEvent(maxPlayers, smallBlind, bigBlind, speed, buyIn, PokerStateMachine.FindSitNGo);
		}
		
		public void JoinShootoutTournament(int round)
		{
			CheckableDictionary eventData = new CheckableDictionary();
			eventData.Add(PokerStateMachine.RoundKey, round);
			eventData.Add(PokerStateMachine.EventNameKey, PokerStateMachine.FindShootout);
			// Only the round is sent. FindingTableState asks for the shootout config and takes the
			// buy-in from it.
			this.stateMachine.SendEvent(PokerStateMachine.FindShootout, eventData);
		}

		/// <summary>
		/// Only smallBlind reaches the jump request; minimumBuyIn is passed on to the table state
		/// as the buy-in to sit with.
		/// </summary>
		public void JoinJumpRoom(long smallBlind, long minimumBuyIn) {
			CheckableDictionary eventData = new CheckableDictionary();
			eventData.Add(PokerStateMachine.SmallBlindKey, smallBlind);
			eventData.Add(PokerStateMachine.BuyInKey, minimumBuyIn);
			eventData.Add(PokerStateMachine.EventNameKey, PokerStateMachine.FindJump);
			this.stateMachine.SendEvent(PokerStateMachine.FindJump, eventData);
		}
		
		public void JumpRoomIdleKick() {
			// Only AtTableState handles this event, by returning to the lobby; in other states the
			// machine logs it as unhandled.
			this.stateMachine.SendEvent(PokerStateMachine.JumpIdleKick, null);
		}
		
		/// <summary>
		/// Every key is added even when its value is zero, so each lookup in FindingTableState
		/// finds a value.
		/// </summary>
		private void SendJoinEvent(int maxPlayers, long smallBlind, long bigBlind, string speed, long buyIn, string eventName)
		{
			CheckableDictionary eventData = new CheckableDictionary();
			eventData.Add(PokerStateMachine.MaxPlayersKey, maxPlayers);
			eventData.Add(PokerStateMachine.SmallBlindKey, smallBlind);
			eventData.Add(PokerStateMachine.BigBlindKey, bigBlind);
			eventData.Add(PokerStateMachine.SpeedKey, speed);
			eventData.Add(PokerStateMachine.BuyInKey, buyIn);
			eventData.Add(PokerStateMachine.EventNameKey, eventName);
			this.stateMachine.SendEvent(eventName, eventData);
		}
		
		public void JoinLobby() {
			// roomId is switched to the lobby before the join is confirmed.
			this.roomId = LobbyRoomId;
			SuperJoin request = new SuperJoin();
			request.roomToJoin = LobbyRoomId;
			this.SendMessage(request);
		}
		#endregion

		#region Connection
		public void HandleSmartfoxEPRequestFailure(EPResponse response)
		{
			// A failed server list ends the login attempt, and no connection is tried.
			if (this.GetServerListRequestFailed != null) {
				this.GetServerListRequestFailed(response.errorCode);
			}
			this.FireLoginFailureEvent(DefaultLoginFailedBodykey);
		}
		
		public void HandleSmartfoxEPRequestSuccess(EPResponse response)
		{
			// The payload is kept so the server tables can be rebuilt from it. The connect below
			// uses typeToJoin, which is Normal unless ConnectToServer(ServerType) changed it.
			this.endpointVariables = response.payload;
			this.PopuplatePreferredServersFromEndpointVariables();
			if (this.GetServerListRequestSucceeded != null) {
				this.GetServerListRequestSucceeded();
			}
			this.ConnectToServer(this.typeToJoin);
		}
		
		/// <summary>
		/// Reads each listed server, sums their users, and prefers the first server listed for each type.
		/// </summary>
		private void PopuplatePreferredServersFromEndpointVariables()
		{
			// Both tables and the count are cleared first, so servers missing from the new list
			// cannot be chosen. A payload without sfxlist leaves them empty, and the connect then
			// fails.
			this.serverIdToInformation.Clear();
			this.preferredServerPerType.Clear();
			this.onlineUserCount = 0;
			CheckableDictionary servers = this.endpointVariables.CreateCheckableDictionaryForKey(SfxListKey);
			if (servers == null) {
				return;
			}
			foreach (KeyValuePair<string, object> entry in servers) {
				int serverId;
				CheckableDictionary server = entry.Value as CheckableDictionary;
				// Entries whose key is not an integer or whose value is not a dictionary are
				// skipped. Example: key "3" with a dictionary becomes server 3, while key "abc" is
				// ignored.
				if (server == null || !int.TryParse(entry.Key, out serverId)) {
					continue;
				}
				ServerInformation information = new ServerInformation();
				information.serverAddress = server.GetString(SfxKey);
				// A missing port becomes 0 and a missing user count adds 0, so such a server is
				// still listed.
				information.serverPort = server.GetChecked(SfxPortKey, 0);
				information.DetermineServerType(server.GetString(SfxTypeKey));
				this.onlineUserCount += server.GetValueOrDefault(SfxTotalUsersKey, 0L);
				// An indexer write, so a repeated id keeps the later entry, while the preferred
				// table keeps the first id seen for each type.
				this.serverIdToInformation[serverId] = information;
				if (!this.preferredServerPerType.ContainsKey(information.serverType)) {
					this.preferredServerPerType[information.serverType] = serverId;
				}
			}
		}

		public void ConnectToShootoutServer(int whichRound)
		{
			// Picks the first Shootout server, in enumeration order, whose highest supported round
			// is at least the round asked for. Example: for round 3, a server supporting up to
			// round 2 is skipped. If no server fits, connecting to NoValidServer reports a login
			// failure.
			foreach (KeyValuePair<int, ServerInformation> entry in this.serverIdToInformation) {
				if (entry.Value.serverType == ServerInformation.ServerType.Shootout && entry.Value.maximumShootoutRoundSupported >= whichRound) {
					this.ConnectToServer(entry.Key);
					return;
				}
			}
			this.ConnectToServer(NoValidServer);
		}
		
		public void ConnectToServer(ServerInformation.ServerType serverType)
		{
			int serverId;
			// typeToJoin is updated even when no server of this type exists, so the next server
			// list connects to this type.
			this.typeToJoin = serverType;
			if (!this.preferredServerPerType.TryGetValue(serverType, out serverId)) {
				serverId = NoValidServer;
			}
			this.ConnectToServer(serverId);
		}
		
		public void ConnectToServer(int serverId) 
		{
			ServerInformation information;
			// An id not in the current list fails the login and leaves the connection as it is.
			if (!this.serverIdToInformation.TryGetValue(serverId, out information)) {
				Log.Warning(Channel, "No game server with id {0}", serverId);
				this.FireLoginFailureEvent(DefaultLoginFailedBodykey);
				return;
			}
			this.currentServerId = serverId;
			// Cleared before connecting so that the next joinOK, on the new server, counts as a
			// login and fires the logged-in event.
			this.isLoggedIn = false;
			if (this.SmartfoxConnectionStarted != null) {
				this.SmartfoxConnectionStarted();
			}
			// OnConnected follows once the connection opens and sends the kept login.
			this.Connect(information.serverAddress, information.serverPort);
		}

		/// <summary>
		/// Called when this session becomes the active one: its state machine starts in the lobby.
		/// </summary>
		public override void SetSessionActivated() {
			this.stateMachine.Initialize();
		}
		#endregion

		protected override void OnConnected() {
			base.OnConnected();
			// The base work runs first, then the login.
			this.SendLoginRequest();
		}

		private void SendLoginRequest() {
			// Without a kept login (never given, or cleared by LogOut) the connection stays open
			// and no login is sent.
			if (this.loginRequest == null) {
				return;
			}
			// The zone of the last LogIn call overwrites the request's own. The protocol version
			// is filled in only when the caller left it null.
			this.loginRequest.zone = this.zone;
			if (this.loginRequest.protocolVersion == null) {
				this.loginRequest.protocolVersion = DefaultSmartfoxProtocolVersion;
			}
			this.SendMessage(this.loginRequest);
			if (this.SmartfoxLoginRequestSent != null) {
				this.SmartfoxLoginRequestSent();
			}
		}

		/// <summary>
		/// A logOK is followed by joining the lobby; the login completes when the lobby is joined.
		/// </summary>
		public void RegisterForUserInformationWithLeagues()
		{
			// Packets with the leagues command are forwarded to the static LeaguesUserInfoReceived
			// event, which all sessions share.
			this.AddResponseHandler(LeaguesUserInfo.Command, this.HandleLeaguesUserInfo);
		}

		public void UnregisterForUserInformationWithLeagues()
		{
			this.RemoveResponseHandler(LeaguesUserInfo.Command, this.HandleLeaguesUserInfo);
		}

		private void HandleLeaguesUserInfo(string commandName, ISmartFoxPacket packet)
		{
			if (LeaguesUserInfoReceived != null) {
				LeaguesUserInfoReceived(commandName, packet);
			}
		}

		private void HandleSmartfoxPacket(string commandName, ISmartFoxPacket packet)
		{
			switch (commandName) {
				case LogOk.Command:
					// logOK does not finish the login; the lobby join that follows decides it.
					this.JoinLobby();
					break;
				case LogKo.Command:
					// A null message falls back to the default key. The tracker event fires before
					// the login failure.
					string errorMessage = ((LogKo)packet).errorMessage ?? DefaultLoginFailedBodykey;
					if (this.SmartfoxLogKo != null) {
						this.SmartfoxLogKo(errorMessage);
					}
					this.FireLoginFailureEvent(errorMessage);
					break;
				case JoinOk.Command:
					// A joinOK after login, for a table or the lobby again, is left to the state
					// machine's own handlers.
					if (!this.isLoggedIn) {
						this.FireLoggedInEvent();
					}
					break;
				case JoinKo.Command:
					// A joinKO after login is ignored here; FindingTableState reports it for table
					// joins.
					if (!this.isLoggedIn) {
						this.FireLoginFailureEvent(((JoinKo)packet).errorMessage ?? DefaultLoginFailedBodykey);
					}
					break;
			}
		}

	}
}
