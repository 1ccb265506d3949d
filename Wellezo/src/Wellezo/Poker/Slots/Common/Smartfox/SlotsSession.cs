/*
 * Provides one shared session that sends slots requests to the server and re-raises server results
 * as C# events. Each outgoing call builds a request packet and passes it to SendMessage, which
 * hands it to the SmartfoxManager socket as an extension message; nothing here waits for a reply.
 * Results come back through the public Broadcast methods, which raise getRoomListSuccess,
 * joinRoomSuccess, joinGameSuccess and spinSuccess for subscribers. Login state is split between a
 * local flag and the global SmartfoxManager.
 */
using System.Collections.Generic;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Platform.Network;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.SmartFox.Packets.Request;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.StateMachine;
using Wellezo.Casino.Utility;
using Wellezo.Core.Util;
using Wellezo.Poker.Slots.Common.Smartfox.Packets.Response;
using Wellezo.Poker.Slots.Common.Smartfox.State;
using Wellezo.Poker.Slots.Common.Smartfox.Packets.Request;

namespace Wellezo.Poker.Slots.Common.Smartfox
{
    public class SlotsSession : Wellezo.Casino.Singleton<SlotsSession>
    {
        public const string LogChannel = "SlotsDebug";

        /// <summary>
        /// Room list and room join requests are addressed to this room id rather than to a game
        /// room.
        /// </summary>
        public const int SelectorRoomId = -1;
        public const string Zone = "WellezoCasino";

        public delegate void GetRoomListSuccessful(List<CasinoRoom> rooms);

        public delegate void JoinRoomSuccessful();

        public delegate void SlotsJoinGameSuccessful(string gameId, string currentMachine, long smartBet);

        public delegate void CasinoLoginSuccessful();

        public delegate void SlotsSpinSuccessful(Packets.Response.SlotsSpin spinResponse);

        private SmartfoxSession smartfoxSession;
        
        public string machineTheme;

        /// <summary>
        /// Events start with an empty delegate, so they can be raised even with no subscribers.
        /// </summary>
        public event CasinoLoginSuccessful casinoLoginSuccess = delegate { };
        public event GetRoomListSuccessful getRoomListSuccess = delegate { };
        public event JoinRoomSuccessful joinRoomSuccess = delegate { };
        public event SlotsJoinGameSuccessful joinGameSuccess = delegate { };
        public event SlotsSpinSuccessful spinSuccess = delegate { };

        private bool _isLoggedIn = false;

        /// <summary>
        /// True only when SmartfoxManager reports a login and this session has also set its own
        /// flag. The setter writes only the local flag.
        /// </summary>
        public bool isLoggedIn
        {
            get
            {
                SmartfoxSession active = SmartfoxConnectionManager.Instance.activeSession;
                return active != null && active.isLoggedIn &&
                    _isLoggedIn;
            }
            private set { _isLoggedIn = value; }
        }

        public int roomId { set; get; }

        public SlotsStateMachine stateMachine { get; private set; }

        public SlotsSession()
        {
            stateMachine = new SlotsStateMachine(this);
            SmartfoxConnectionManager.Instance.newActiveSession += OnSmartfoxSessionChange;
            OnSmartfoxSessionChange(null, SmartfoxConnectionManager.Instance.activeSession);
        }

        protected void OnSmartfoxSessionChange(SmartfoxSession oldSession, SmartfoxSession newSession)
        {
            if (oldSession != null)
            {
                oldSession.disconnected -= OnSmartfoxSessionDisconnect;
                oldSession.loggedOut -= OnSmartfoxSessionLogoutOrDisconnect;
            }
            if (newSession != null)
            {
                newSession.disconnected += OnSmartfoxSessionDisconnect;
                newSession.loggedOut += OnSmartfoxSessionLogoutOrDisconnect;
            }
        }

        protected void OnSmartfoxSessionDisconnect(DisconnectReason reason, System.Exception e)
        {
            _isLoggedIn = false;
        }

        /// <summary>
        /// Besides clearing the flag, this returns the state machine to its idle state, so
        /// stateMachine must already exist when it runs.
        /// </summary>
        protected void OnSmartfoxSessionLogoutOrDisconnect()
        {
            _isLoggedIn = false;
            stateMachine.Pop();
        }

        public void LogIn()
        {
            this.LogInfo("Sending login request.");

            // Either branch marks the session logged in locally through CasinoLoginReceived, and
            // no packet is sent. isLoggedIn still stays false until SmartfoxManager also reports a
            // login.
            if (isLoggedIn)
            {
                CasinoLoginReceived(null, null);
            }
            else
            {
                CasinoLoginReceived(null, null);
            }
        }

        private void OnNonSlotsSessionLogOut()
        {
            LogOut();
        }

        public void LogOut()
        {
            this.LogInfo("Logging out of Slots");
            isLoggedIn = false;

        }

        private void SendMessage(ISmartFoxRequestPacket message)
        {
            SmartfoxConnectionManager.Instance.SendMessage(message);
        }

        public void GetRoomList()
        {
            CasinoRoomList requestPacket = new CasinoRoomList(SelectorRoomId, Zone);
            stateMachine.RequestState(new SlotsSelectorState(stateMachine));
            SendMessage(requestPacket);
        }
        
        public void JoinRoom(int toRoomId)
        {
            this.LogInfo("Attempting to joining room with a room roomId of", toRoomId);
            CasinoJoinRoom requestPacket = new CasinoJoinRoom(toRoomId);
            requestPacket.roomId = SelectorRoomId;
            roomId = toRoomId;
            stateMachine.RequestState(new SlotsJoinGameState(stateMachine));
            SendMessage(requestPacket);
        }

        /// <summary>
        /// Asks for the room list and hands it to the success handler once it comes; with no logged-in
        /// session to send on, the failure handler is called instead.
        /// </summary>
        public void GetRoomListAsync(GetRoomListSuccessful onSuccess, System.Action onFailure)
        {
            if (!isLoggedIn)
            {
                onFailure();
                return;
            }
            GetRoomListSuccessful once = null;
            once = delegate(List<CasinoRoom> rooms)
            {
                getRoomListSuccess -= once;
                onSuccess(rooms);
            };
            getRoomListSuccess += once;
            GetRoomList();
        }

        /// <summary>
        /// Joins the room and calls the handler once it is joined. The seat is not sent: a machine
        /// room seats the player at the machine.
        /// </summary>
        public void JoinRoomAsync(int toRoomId, int seat, JoinRoomSuccessful onSuccess)
        {
            JoinRoomSuccessful once = null;
            once = delegate
            {
                joinRoomSuccess -= once;
                onSuccess();
            };
            joinRoomSuccess += once;
            JoinRoom(toRoomId);
        }

        public void JoinGame(int roomId, string theme)
        {
            // The theme is stored before the request is sent, so machineTheme reflects the last
            // join attempt whether or not it succeeds.
            machineTheme = theme;
            Packets.Request.SlotsJoinGame joinGamePacket = new Packets.Request.SlotsJoinGame(roomId, theme);
            SendMessage(joinGamePacket);
        }

        public void Spin(int roomId, string gameId, long bet)
        {
            Packets.Request.SlotsSpin spinPacket = new Packets.Request.SlotsSpin(roomId, gameId, bet);
            stateMachine.RequestState(new SlotsSpinState(stateMachine));
            SendMessage(spinPacket);
        }

        private void CasinoLoginReceived(string cmdName, ISmartFoxPacket packet)
        {
            isLoggedIn = true;
            casinoLoginSuccess();
        }

        private void RoomListReceived(string cmdName, ISmartFoxPacket packet)
        {
            // The packet must be a CasinoRoomList, and only rooms in the Zone constant's zone are
            // passed on.
            Wellezo.Casino.Platform.SmartFox.Packets.Response.CasinoRoomList response = (Wellezo.Casino.Platform.SmartFox.Packets.Response.CasinoRoomList)packet;
            List<CasinoRoom> rooms = response.GetRooms(Zone);

            getRoomListSuccess(rooms);
        }

        /// <summary>
        /// The slots states use the Broadcast methods to publish results; SlotsJoinGameState, for
        /// example, forwards its join results through them.
        /// </summary>
        public void BroadcastCasinoRoomListReceived(List<CasinoRoom> rooms)
        {
            getRoomListSuccess(rooms);
        }
        
        public void BroadcastJoinRoomReceived()
        {
            joinRoomSuccess();
        }

        /// <summary>
        /// Forwards the join reply unchanged; its signature matches
        /// SlotMachineModel.OnJoinGameSuccess.
        /// </summary>
        public void BroadcastSlotsJoinGameRecieved(string gameId, string currentMachine, long smartBet)
        {
            joinGameSuccess(gameId, currentMachine, smartBet);
        }

        public void BroadcastSlotsSpinRecieved(Packets.Response.SlotsSpin spinResponse)
        {
            spinSuccess(spinResponse);
        }
    }
}
