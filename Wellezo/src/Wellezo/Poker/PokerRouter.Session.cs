using System;
using Wellezo.Casino;
using Wellezo.Casino.Auth;
using Wellezo.Casino.Platform.Network;
using Wellezo.Casino.Platform.SmartFox.Packets.Request;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.Tracking.ZTrack.Tracker;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Smartfox;
using ZLog = Wellezo.Core.Util.Log;
using Debug = Wellezo.Core.Util.Log;

namespace Wellezo.Poker
{
    /// <summary>
    /// The router's session flow: the user's login results and the SmartFox session life cycle.
    /// </summary>
    public partial class PokerRouter
    {
        public int sessionNumber { get; private set; }
        public event NewSmartfoxSessionCreationHandler NewSmartfoxSessionCreated;
        public delegate void NewSmartfoxSessionCreationHandler();

        private Wellezo.Casino.Auth.User failedUser;
        private int failedErrorCode;
        private CheckableDictionary failedPayload;

        private bool loginAttemptInProgress;

        private bool isLoggingInToNewSession;

        /// <summary>
        /// This method attaches user login event handlers.
        /// </summary>
        public void RegisterLoginEventHandlers()
        {
            Wellezo.Casino.Auth.User user = CasinoApp.Instance.user;
            DeregisterLoginEventHanders(user);
            user.loginStarted += OnLoginStarted;
            user.loginCompleted += OnLoginCompleted;
            user.loginFailed += OnLoginFailed;
            user.logout += OnLogout;
            user.loginCancelled += OnLoginCancelled;
            InitPayment();
        }

        /// <summary>
        /// Removes the event handlers for login.
        /// </summary>
        public void DeregisterLoginEventHanders(Wellezo.Casino.Auth.User user = null)
        {
            if (user == null)
            {
                user = CasinoApp.Instance.user;
            }
            if (user != null)
            {
                user.loginStarted -= OnLoginStarted;
                user.loginCompleted -= OnLoginCompleted;
                user.loginFailed -= OnLoginFailed;
                user.logout -= OnLogout;
                user.loginCancelled -= OnLoginCancelled;
            }
        }

        /// <summary>
        /// This method will be called when the login sequence starts
        /// </summary>
        /// <param name='user'>
        /// User.
        /// </param>
        public void OnLoginStarted(Wellezo.Casino.Auth.User user)
        {
            loginAttemptInProgress = true;
            AuthFlowTracker.Instance.OnLoginStarted();
        }

        public void OnLoginCompletedNoUI(Wellezo.Casino.Auth.User user)
        {
            OnLoginCompleted(user, false);
        }

        public void OnLoginCompleted(Wellezo.Casino.Auth.User user)
        {
            OnLoginCompleted(user, true);
        }

        /// <summary>
        /// The user is logged in: a new SmartFox session becomes the active one and logs in with the
        /// user's zid and signed request.
        /// </summary>
        private void OnLoginCompleted(Wellezo.Casino.Auth.User user, bool showUI)
        {
            loginAttemptInProgress = false;
            AuthFlowTracker.Instance.OnLoginComplete();
            RequestPostAuthConfigCalls();
            ZLog.Info(Wellezo.Core.Util.LogUtil.ChannelMessage(Channel, "User {0} logged in: logging in to SmartFox", user.userData.zid));
            CreateNewSmartfoxSession();
            Login login = new Login();
            login.zid = user.userData.zid;
            login.password = user.signedRequest != null ? user.signedRequest.token : null;
            isLoggingInToNewSession = true;
            SmartfoxConnectionManager.Instance.activeSession.LogIn(login, PokerSession.Zone);
        }

        /// <summary>
        /// Function for when login fails
        /// </summary>
        public void OnLoginFailed(Wellezo.Casino.Auth.User user, int errorCode, CheckableDictionary payload)
        {
            loginAttemptInProgress = false;
            AuthFlowTracker.Instance.OnLoginFailed(errorCode, payload);
            HandleUserLoginFailure(user, errorCode, payload);
        }

        /// <summary>
        /// Handles on logout.
        /// </summary>
        /// <param name='user'>
        /// User.
        /// </param>
        /// <param name='reason'>
        /// Reason.
        /// </param>
        public void OnLogout(Wellezo.Casino.Auth.User user, Wellezo.Casino.Auth.User.LogoutReason reason)
        {
            ZLog.Info(Wellezo.Core.Util.LogUtil.ChannelMessage(Channel, "User logged out ({0}): going to {1}", reason, LoginScreenName));
            DeregisterLoginEventHanders(user);
            SmartfoxSession session = SmartfoxConnectionManager.Instance.activeSession;
            if (session != null)
            {
                RemoveListenersFromSession(session as PokerSession);
                session.LogOut();
                SmartfoxConnectionManager.Instance.ReleaseActiveSession();
            }
            isLoggingInToNewSession = false;
            ScreenManager.Instance.RequestScreenAsync(LoginScreenName);
        }

        public void OnLoginCancelled(Wellezo.Casino.Auth.User user)
        {
            loginAttemptInProgress = false;
            ScreenManager.Instance.RequestScreenAsync(LoginScreenName);
        }

        private void HandleUserLoginFailure(Wellezo.Casino.Auth.User user, int errorCode, CheckableDictionary payload)
        {
            failedErrorCode = errorCode;
            failedPayload = payload;

            //When the user comes back after the loading the login screen, we must do this so that after login error is shown
            ScreenManager.Instance.OnScreenLoaded += LoginScreenLoadedAfterAuthFailure;
            if (errorCode == (int)Wellezo.Casino.Network.EPErrorCode.BannedUser)
            {
                OnBanned(payload);
            }

            //store this information to display the popup until we get the complete screen prefab
            if (user.type == User.UserType.Unknown)
            {
                HandleUnknownUserLoginFailure();
            }
            else if (user.type == User.UserType.Guest)
            {
                HandleGuestUserLoginFailure(user, errorCode, payload);
            }

            else if (user.type.IsSecureGuestUser())
            {
                HandleSecureGuestUserLoginFailure(user, errorCode, payload);
            }
            else if (user.type == User.UserType.Fb)
            {
                HandleFacebookUserLoginFailure(user, errorCode, payload);
            }
            else
            {
                Debug.KillWithStackTrace("Unknown user type.");
            }
        }

        private void LoginScreenLoadedAfterAuthFailure(string screenName)
        {
            if (screenName == LoginScreenName)
            {
                ScreenManager.Instance.OnScreenLoaded -= LoginScreenLoadedAfterAuthFailure;
                ZLog.Warning(Channel, "Login of {0} failed with error {1}", failedUser != null ? failedUser.type.ToString() : null, failedErrorCode);
            }
        }

        void HandleUnknownUserLoginFailure()
        {
            failedUser = null;
            ScreenManager.Instance.RequestScreenAsync(LoginScreenName);
        }

        private void HandleGuestUserLoginFailure(Wellezo.Casino.Auth.User user, int errorCode, CheckableDictionary payload)
        {
            failedUser = user;
            ScreenManager.Instance.RequestScreenAsync(LoginScreenName);
        }

        private void HandleSecureGuestUserLoginFailure(
            Wellezo.Casino.Auth.User user,
            int errorCode, 
            CheckableDictionary result
        )
        {
            failedUser = user;
            ScreenManager.Instance.RequestScreenAsync(LoginScreenName);
        }

        private void HandleFacebookUserLoginFailure(Wellezo.Casino.Auth.User user, int errorCode, CheckableDictionary result)
        {
            failedUser = user;
            ScreenManager.Instance.RequestScreenAsync(LoginScreenName);
        }

        public void OnSmartfoxConnect()
        {
            AuthFlowTracker.Instance.OnSFXConnectComplete();
        }

        /// <summary>
        /// The session is logged in and has joined the lobby: the Lobby screen comes up.
        /// </summary>
        public void OnSmartfoxLoginCompleted()
        {
            isLoggingInToNewSession = false;
            AuthFlowTracker.Instance.OnSFXLoginComplete();
            ZLog.Info(Wellezo.Core.Util.LogUtil.ChannelMessage(Channel, "SmartFox login completed: going to {0}", LobbyScreenName));
            ReturnToLobby();
        }

        /// <summary>
        /// A refused SmartFox login drops the session and kicks to the Login screen.
        /// </summary>
        public void OnSmartfoxLoginFailed(string reason)
        {
            isLoggingInToNewSession = false;
            ZLog.Warning(Channel, "SmartFox login failed: {0}", reason);
            SmartfoxConnectionManager.Instance.ReleaseActiveSession();
            ScreenManager.Instance.RequestScreenAsync(LoginScreenName);
        }

        public void OnSmartfoxLogout()
        {
            ZLog.Info(Wellezo.Core.Util.LogUtil.ChannelMessage(Channel, "SmartFox session logged out"));
        }

        /// <summary>
        /// A disconnect while logging in fails the login; a logged-in session that drops reconnects.
        /// </summary>
        public void OnSmartfoxDisconnect(DisconnectReason reason, Exception e)
        {
            ZLog.Warning(Channel, "SmartFox disconnected: {0} {1}", reason, e != null ? e.Message : null);
            if (isLoggingInToNewSession)
            {
                OnSmartfoxLoginFailed(reason.ToString());
            }
            else
            {
                StartNetworkReconnect();
            }
        }

        private void CreateNewSmartfoxSession()
        {
            sessionNumber++;
            PokerSession session = new PokerSession();
            AddListenersToSession(session);
            if (NewSmartfoxSessionCreated != null)
            {
                NewSmartfoxSessionCreated();
            }
            SmartfoxConnectionManager.Instance.SetActiveSession(session);
        }

        private void AddListenersToSession(PokerSession session)
        {
            session.connected += OnSmartfoxConnect;
            session.loggedIn += OnSmartfoxLoginCompleted;
            session.loginFailure += OnSmartfoxLoginFailed;
            session.loggedOut += OnSmartfoxLogout;
            session.disconnected += OnSmartfoxDisconnect;
        }

        private void RemoveListenersFromSession(PokerSession session)
        {
            if (session == null)
            {
                return;
            }
            session.connected -= OnSmartfoxConnect;
            session.loggedIn -= OnSmartfoxLoginCompleted;
            session.loginFailure -= OnSmartfoxLoginFailed;
            session.loggedOut -= OnSmartfoxLogout;
            session.disconnected -= OnSmartfoxDisconnect;
        }

        /// <summary>
        /// The session that is no longer active is let go; the new one starts its state machine.
        /// </summary>
        private void OnNewActiveSession(SmartfoxSession oldSfxSession, SmartfoxSession newSfxSession)
        {
            if (oldSfxSession != null && oldSfxSession != newSfxSession)
            {
                RemoveListenersFromSession(oldSfxSession as PokerSession);
                oldSfxSession.Dispose();
            }
            if (newSfxSession != null)
            {
                newSfxSession.SetSessionActivated();
            }
        }
    }
}
