using System.Collections.Generic;
using Wellezo.Casino;
using Wellezo.Casino.Tracking.ZTrack.Tracker;
using ZLog = Wellezo.Core.Util.Log;

namespace Wellezo.Poker
{
    /// <summary>
    /// The router's start path: what the bootstrap calls to bring the first screen up, and the
    /// destinations.
    /// </summary>
    public partial class PokerRouter : Singleton<PokerRouter>, Wellezo.Poker.Navigation.INavigationController
    {
        public const string WebDestination = "url";
        public const string LobbyDestination = "Lobby";
        public const string Channel = "Router";

        /// <summary>
        /// Names of the screens the router goes to (LoginScreen.Name, LobbyScreen.Name, HoldemScreen.Name); the screen
        /// classes build once CasinoScreen does.
        /// </summary>
        private const string LoginScreenName = "LoginScreen";
        private const string LobbyScreenName = "LobbyScreen";
        private const string HoldemScreenName = "HoldemScreen";

        /// <summary>
        /// The prefab of the popup without buttons (InfinitePopup), as the debug screen's test popups name it.
        /// </summary>
        private const string GameUnavailablePopupName = "NoButtonPopup";

        private Dictionary<string, DestinationDelegate> destinationDelegates = new Dictionary<string, DestinationDelegate>();

        public delegate void DestinationDelegate(string destination, object data);

        public void RegisterEventHandlers()
        {
            Bootstrap bootstrap = UnityEngine.Object.FindObjectOfType<Bootstrap>();
            if (bootstrap != null)
            {
                bootstrap.AppPaused += HandlePaused;
                bootstrap.AppResumed += HandleResume;
            }
            Wellezo.Casino.Unity.UI.ScreenManager.Instance.OnScreenLoaded += OnScreenLoaded;
            Wellezo.Casino.Smartfox.SmartfoxConnectionManager.Instance.newActiveSession += OnNewActiveSession;
            Wellezo.Poker.Table.State.TableSetupState.TableSetupStateComplete += HandleTableSetupStateComplete;
        }

        public void DeregisterEventHandlers()
        {
            Bootstrap bootstrap = UnityEngine.Object.FindObjectOfType<Bootstrap>();
            if (bootstrap != null)
            {
                bootstrap.AppPaused -= HandlePaused;
                bootstrap.AppResumed -= HandleResume;
            }
            Wellezo.Casino.Unity.UI.ScreenManager.Instance.OnScreenLoaded -= OnScreenLoaded;
            Wellezo.Casino.Smartfox.SmartfoxConnectionManager.Instance.newActiveSession -= OnNewActiveSession;
            Wellezo.Poker.Table.State.TableSetupState.TableSetupStateComplete -= HandleTableSetupStateComplete;
        }

        /// <summary>
        /// Determine server status and go to the appropriate screen (Login or Lobby).
        /// </summary>
        public void GoToAppropriateScreen()
        {
            GoToAppropriateScreen(true);
        }

        public void RequestDestination(string destination, object data = null)
        {
            if (destination == null)
            {
                destination = LobbyDestination;
            }
            if ("url" == destination)
            {
                if (destinationDelegates.ContainsKey(WebDestination))
                {
                    destinationDelegates[WebDestination](destination, data);
                }
            }
            else if (destination == LobbyDestination)
            {
                ReturnToLobby(destination, data);
            }
            else
            {
                if (destinationDelegates.ContainsKey(destination))
                {
                    destinationDelegates[destination](destination, data);
                }
            }
        }

        public void AddDestination(string destination, DestinationDelegate destinationDelegate)
        {
            if (!string.IsNullOrEmpty(destination) && destinationDelegate != null)
            {
                destinationDelegates[destination] = destinationDelegate;
            }
        }

        public Wellezo.Poker.Navigation.NavigationState activeNavState
        {
            get
            {
                string screen = Wellezo.Casino.Unity.UI.ScreenManager.Instance.toScreen ?? string.Empty;
                return new Wellezo.Poker.Navigation.NavigationState { nexusPrefix = screen, activeScreen = screen, currentState = screen };
            }
        }

        public void NavigateTo(string destination, object data)
        {
            RequestDestination(destination, data);
        }

        public void AddDestination(string destination, Wellezo.Poker.Navigation.NavigateDestination destinationDelegate)
        {
            AddDestination(destination, (DestinationDelegate)System.Delegate.CreateDelegate(typeof(DestinationDelegate), destinationDelegate.Target, destinationDelegate.Method));
        }

        public void RemoveDestination(string destination, Wellezo.Poker.Navigation.NavigateDestination destinationDelegate)
        {
            DestinationDelegate current;
            if (destinationDelegates.TryGetValue(destination, out current) && current.Target == destinationDelegate.Target && current.Method == destinationDelegate.Method)
            {
                destinationDelegates.Remove(destination);
            }
        }

        /// <summary>
        /// This method pops a popup to inform the user that the Poker game is offline for maintenance.
        /// </summary>
        public void OnGameUnavailable(string title, string body)
        {
            ShowGameUnavailable(title, body);
        }

        /// <summary>
        /// This method dismisses the popup displayed when OnGameUnavailable occurs.
        /// </summary>
        public void OnGameAvailable()
        {
            DismissGameUnavailablePopup();
        }

        /// <summary>
        /// The user of the type that last logged in is set up; if its stored credentials restore, it
        /// goes through the auth flow towards the Lobby; anyone else goes to the Login screen.
        /// </summary>
        private void GoToAppropriateScreen(bool shouldValidateScreenName)
        {
            if (CasinoApp.Instance.user == null)
            {
                CasinoApp.Instance.SetupUserInstance<Wellezo.Casino.Auth.User>();
            }
            Wellezo.Casino.Auth.User user = CasinoApp.Instance.user;
            if (user != null && user.Restore())
            {
                ZLog.Info(Wellezo.Core.Util.LogUtil.ChannelMessage(Channel, "Stored credentials found: starting the auth flow"));
                BeginAuthFlow(true);
            }
            else
            {
                ZLog.Info(Wellezo.Core.Util.LogUtil.ChannelMessage(Channel, "No stored credentials: going to {0}", LoginScreenName));
                Wellezo.Casino.Unity.UI.ScreenManager.Instance.RequestScreenAsync(LoginScreenName, !shouldValidateScreenName);
            }
        }

        private void HandleResume()
        {
        }

        /// <summary>
        /// While the app is away, the features' local notifications are scheduled.
        /// </summary>
        private void HandlePaused()
        {
            Wellezo.Casino.Unity.Notifications.CasinoNotificationManager.RegisterLocalNotifications();
        }

        public void BeginAuthFlow()
        {
            BeginAuthFlow(false);
        }

        public void BeginAuthFlow(bool isUsingSavedCredential)
        {
            BeginAuthFlow(AuthFlowTracker.AuthFlowSource.Cold, isUsingSavedCredential);
        }

        public void BeginAuthFlow(AuthFlowTracker.AuthFlowSource source)
        {
            BeginAuthFlow(source, false);
        }

        /// <summary>
        /// The app's user logs in; its login results come back to the router, which logs in to SmartFox
        /// once the user is logged in.
        /// </summary>
        private void BeginAuthFlow(AuthFlowTracker.AuthFlowSource source, bool isUsingSavedCredential)
        {
            AuthFlowTracker.Instance.BeginAuthFlow(source, isUsingSavedCredential);
            RegisterLoginEventHandlers();
            CasinoApp.Instance.user.LogIn();
        }

        // When problem happens in POST_BOOT flow, only available option is hit refresh button
        // If there is an issue in the login flow then, we have an option to retry
        private void OnScreenLoaded(string screenName)
        {
        }

        /// <summary>
        /// The game-unavailable popup is dismissed, if it shows.
        /// </summary>
        protected void DismissGameUnavailablePopup()
        {
            if (currentlyDisplayedGameUnavailablePopup != null)
            {
                currentlyDisplayedGameUnavailablePopup.Dismiss();
                currentlyDisplayedGameUnavailablePopup = null;
            }
        }

        /// <summary>
        /// The popup without buttons (an InfinitePopup: the player cannot close it) shows the server's title and body
        /// until the game is available again.
        /// </summary>
        protected void ShowGameUnavailable(string title, string body)
        {
            ZLog.Info(Wellezo.Core.Util.LogUtil.ChannelMessage(Channel, "Showing the game unavailable popup"));
            Wellezo.Casino.Unity.UI.Popups.PopupFactory.Instance.CreatePopup(GameUnavailablePopupName, delegate(UnityEngine.GameObject popup)
            {
                DismissGameUnavailablePopup();
                currentlyDisplayedGameUnavailablePopup = popup.GetComponentInChildren<Wellezo.Casino.Unity.UI.Popups.InfinitePopup>();
                if (currentlyDisplayedGameUnavailablePopup != null)
                {
                    currentlyDisplayedGameUnavailablePopup.PopupTitle = title;
                    currentlyDisplayedGameUnavailablePopup.Body = body;
                }
            });
        }

        public void ReturnToLobby()
        {
            ReturnToLobby(LobbyDestination, null);
        }

        /// <summary>
        /// Goes to the Lobby screen; data with the texts of a failure (NavigationDestinationData) tells the player of it.
        /// </summary>
        public void ReturnToLobby(string destination, object data)
        {
            Wellezo.Poker.Navigation.NavigationDestinationData failure = data as Wellezo.Poker.Navigation.NavigationDestinationData;
            if (failure != null && failure.genericFailureTitleKey != null)
            {
                ShowFindTableFailurePopup(failure.genericFailureTitleKey, failure.genericFailureBodyKey);
            }
            Wellezo.Casino.Unity.UI.ScreenManager.Instance.RequestScreenAsync(LobbyScreenName);
        }
    }
}
