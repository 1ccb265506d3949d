using System.Collections.Generic;
using Wellezo.Casino.Auth;
using Wellezo.Casino.Network;
using Wellezo.Casino.Platform.Network;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.SmartFox.Packets.Request;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Smartfox.States;
using Wellezo.Poker.StatTracking;

namespace Wellezo.Poker.Smartfox
{
	public class PokerSession : SmartfoxSession
	{
		public const int LobbyRoomId = 1;
		public const string Zone = "TexasHoldemUp";
		public const int DefaultSmartfoxProtocolVersion = 10;

		private const string DefaultLoginFailedBodykey = "errorcode.message.-1";
		private const long NoBuyIn = 0;
		private const int NoValidServer = -1;

		private Login loginRequest;
		private CheckableDictionary endpointVariables;
		private ServerInformation.ServerType typeToJoin;
		private Dictionary<int, ServerInformation> serverIdToInformation;
		private Dictionary<ServerInformation.ServerType, int> preferredServerPerType;
		
		public bool zTrackConnectingViaLiveJoin;
		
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

		#endregion

		#region Properties
		public long onlineUserCount { get; private set; }
		public PokerStateMachine stateMachine { get; private set; }

		public int currentServerId { get; private set; }
		#endregion

		public delegate void GetServerListRequestSentHandler();
		public delegate void GetServerListRequestSuccessHandler();
		public delegate void GetServerListRequestFailureHandler(int error);

		public delegate void SmartfoxConnectionStartHandler();

		public delegate void SmartfoxLoginRequestSentHandler();

		public delegate void SmartfoxLogKOHandler(string errorMessage);

		public PokerSession() {
		}

		private void AddResponseHandlers()
		{
		}

		public override void LogIn(Login loginRequest, string zone) {
		}

		public override void LogOut() {
		}

		#region Game Commands
		public void JoinRoom() {
		}
		
		public void JoinRoom(int maxPlayers, long smallBlind, long bigBlind, string speed) {
		}
		
		public void JoinRoomAndBuyInAtMax(int maxPlayers, long smallBlind, long bigBlind, string speed)
		{
		}
		
		public void JoinFriendAtRoom(string friendZid, int serverId, int roomId)
		{
		}
		
		public void JoinSitNGoTournament(int maxPlayers, long smallBlind, long bigBlind, string speed, long buyIn)
		{
		}
		
		public void JoinShootoutTournament(int round)
		{
		}

		public void JoinJumpRoom(long smallBlind, long minimumBuyIn) {
		}
		
		public void JumpRoomIdleKick() {
		}
		
		private void SendJoinEvent(int maxPlayers, long smallBlind, long bigBlind, string speed, long buyIn, string eventName)
		{
		}
		
		public void JoinLobby() {
		}
		#endregion

		#region Connection
		public void HandleSmartfoxEPRequestFailure(EPResponse response)
		{

		}
		
		public void HandleSmartfoxEPRequestSuccess(EPResponse response)
		{
		}
		
		private void PopuplatePreferredServersFromEndpointVariables()
		{
		}

		public void ConnectToShootoutServer(int whichRound)
		{
		}
		
		public void ConnectToServer(ServerInformation.ServerType serverType)
		{
		}
		
		public void ConnectToServer(int serverId) 
		{
		}

		public override void SetSessionActivated() {
		}
		#endregion

		protected override void OnConnected() {
		}

		private void SendLoginRequest() {
		}

		private void HandleSmartfoxPacket(string commandName, ISmartFoxPacket packet)
		{
		}

	}
}
