using Wellezo.Casino;
using Wellezo.Casino.Config;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Network;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Tracking;
using Wellezo.Casino.Tracking.ZTrack;
using Wellezo.Casino.Tracking.ZTrack.Unity;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.Assets;
using Wellezo.Casino.Unity.DRAVALIN;
using Wellezo.Casino.Unity.Notifications;
using Wellezo.Casino.Unity.UI;
using Wellezo.Core.Util;
using Wellezo.Dravalin;
using Wellezo.Poker.Features.PlayerPreferences;
using Wellezo.Poker.Notifications;

namespace Wellezo.Poker.Unity
{
   /// <summary>
   /// Poker specific parts of <see cref="PokerBootstrap"/>
   /// Handles control state changes within the Poker apps.
   /// </summary>
   public class PokerBootstrap : Bootstrap
   {
      private const int LowQualityThresholdPixels = 1281;      // Anything above this in either dimension is considered a high resolution
      private const int LowQualityMemoryThreshold = 512;      // Use lower quality settings if the user's phone has specs below the threshold

      private const string ZTrackCounter = "app_entry";

      /// <summary>
      /// Reference to the game's loading screen instance
      /// </summary>
      [UnityEngine.SerializeField]
      public UnityEngine.GameObject loadingScreen;
      /// <summary>
      /// If set will load application in the given language.
      /// </summary>
      [UnityEngine.SerializeField]
      public string overrideLanguage;

      private Log logInstance;

      /// <summary>
      /// New player prefs need the localized resources before the app is made: then the app is
      /// spawned once the core assets are loaded.
      /// </summary>
      private bool spawnAppOnResourcesLoaded;

      /// <summary>
      /// Name of the pre-auth config feature (Wellezo.Casino.Unity.Config.PreAuthAppConfig.Name).
      /// </summary>
      private const string PreAuthAppConfigName = "PreAuthAppConfig";


      /// <summary>
      /// Initialize all Poker specific systems
      /// </summary>
      public override void BootstrapAwake()
      {
         EnableChannelLogs();
         Log.Info(LogUtil.ChannelMessage(Channel, "PokerBootstrap awake"));
         SetUpQualitySetting();
         SetUpScreenOrientation();
         CrashDetector.Instance.Init();
         if (loadingScreen != null)
         {
            ScreenManager.Instance.SetLoadingScreenObject(loadingScreen);
         }
         ServerConfig.LoadActiveServerFromDisk();
         ServerRequestManager.Instance.SetRequestDispatcher(WWWBehavior.Instance);
         if (!LocalStorage.instance.HasKey(PlayerPreferencesFeature.GetPlayerPreferencesKey))
         {
            OnNewPlayerPrefs();
         }
         else
         {
            SpawnApp();
         }
         LoadCoreAssetBundle();
      }

      private void EnableChannelLogs()
      {
         logInstance = new Log();
         Log.Info(LogUtil.ChannelMessage(Channel, "Channel logs enabled: {0}", Logger.IsChannelEnabled(Channel, Logger.Level.LOG)));
      }

      /// <summary>
      /// No core asset bundle is loaded here, so there is none to wait for.
      /// </summary>
      private void LoadCoreAssetBundle()
      {
         OnCoreAssetsLoaded();
      }

      /// <summary>
      /// Readies DRAVALIN for the login: the SDK's event manager on the bootstrap's object runs the DAPI requests,
      /// which go to the active server; the push token, the game state and the game's token are named for it.
      /// </summary>
      public void SetupDRAVALIN()
      {
         WellezoEventManager eventManager = gameObject.AddComponent<WellezoEventManager>();
         Service.Set(eventManager);
         DRAVALINUnityWebRequest.CoroutineRunner = eventManager;
         DravalinBlackBox.ServerUrl = GlobalConfig.current.RootUrl;
         Service.Set(new PushNotificationPlugin(CasinoNotificationManager.Instance.platformWrapper));
         Service.Set(new GameState());
         Gametoken gametoken = new Gametoken();
         gametoken.IdentifyGame();
         Service.Set(gametoken);
      }

      /// <summary>
      /// Starts the ZTrack dispatcher with the levers' settings (again each time the levers load after a login), hands
      /// it to the trackers and to the app's pause and resume, names the tracker the screens reach through Service, and
      /// tracks the app's entry.
      /// </summary>
      private void SetupZTrack()
      {
         ZTrackDispatcher dispatcher = ZTrackDispatcher.Instance;
         dispatcher.UpdateConfiguration();
         PokerRouter.Instance.leversLoaded += dispatcher.UpdateConfiguration;
         AppPaused += dispatcher.OnAppPaused;
         AppResumed += dispatcher.OnAppResumed;
         ZTrackPhpWrapper.Instance.SetZTrackDispatcher(dispatcher);
         Service.Set(new Wellezo.Casino.Analytics.ZTrackTracker());
         ZTrackPhpWrapper.Instance.TrackEvent(ZTrackCounter, null);
      }

      public override void BootstrapUpdate()
      {
      }

      public override void BootstrapOnDestroy()
      {
         RemoveGameUnavailableListeners();
         if (CasinoApp.Instance != null)
         {
            PokerRouter.Instance.DeregisterEventHandlers();
            crashReporter.Dispose();
         }
      }

      private void CheckForGameUnavailable()
      {
         GameUnavailableChecker.Instance.onGameUnavailableRequired += OnGameUnavailableRequired;
         GameUnavailableChecker.Instance.onGameUnavailableNotRequired += OnGameUnavailableNotRequired;
         GameUnavailableChecker.Instance.onGameUnavailableFailed += OnGameUnavailableFailed;
         GameUnavailableChecker.Instance.Check();
      }

      public void OnGameUnavailableRequired(string title, string body)
      {
         RemoveGameUnavailableListeners();
         Log.Info(LogUtil.ChannelMessage(Channel, "Game unavailable: {0}", title));
         PokerRouter.Instance.RegisterEventHandlers();
         PokerRouter.Instance.OnGameUnavailable(title, body);
      }

      public void OnGameUnavailableNotRequired()
      {
         RemoveGameUnavailableListeners();
         Log.Info(LogUtil.ChannelMessage(Channel, "Game available"));
         StartRouter();
      }

      /// <summary>
      /// A check that gets no answer does not keep the player out.
      /// </summary>
      public void OnGameUnavailableFailed()
      {
         RemoveGameUnavailableListeners();
         Log.Warning(LogUtil.ChannelMessage(Channel, "Game unavailable check failed"));
         StartRouter();
      }

      private void RemoveGameUnavailableListeners()
      {
         GameUnavailableChecker.Instance.onGameUnavailableRequired -= OnGameUnavailableRequired;
         GameUnavailableChecker.Instance.onGameUnavailableNotRequired -= OnGameUnavailableNotRequired;
         GameUnavailableChecker.Instance.onGameUnavailableFailed -= OnGameUnavailableFailed;
      }

      private void StartRouter()
      {
         Log.Info(LogUtil.ChannelMessage(Channel, "Starting the router"));
         PokerRouter.Instance.RegisterEventHandlers();
         PokerRouter.Instance.GoToAppropriateScreen();
      }

      private void SpawnApp()
      {
         new PokerApp();
         Log.Info(LogUtil.ChannelMessage(Channel, "App root {0} created with {1} and {2}", CasinoApp.Instance.GetType().Name, CasinoApp.Instance.levers.GetType().Name, CasinoApp.Instance.features.GetType().Name));
      }

      /// <summary>
      /// Check if the device is low quality and use low quality settings if so.
      /// </summary>
      private void SetUpQualitySetting()
      {
         bool highResolution = UnityEngine.Screen.width >= LowQualityThresholdPixels || UnityEngine.Screen.height >= LowQualityThresholdPixels;
         if (UnityEngine.SystemInfo.systemMemorySize < LowQualityMemoryThreshold)
         {
            UnityEngine.QualitySettings.SetQualityLevel(0);
         }
         Log.Info(LogUtil.ChannelMessage(Channel, "Quality level {0} (high resolution: {1})", UnityEngine.QualitySettings.GetQualityLevel(), highResolution));
      }

      private void SetUpScreenOrientation()
      {
         UnityEngine.Screen.autorotateToPortrait = false;
         UnityEngine.Screen.autorotateToPortraitUpsideDown = false;
         UnityEngine.Screen.autorotateToLandscapeLeft = true;
         UnityEngine.Screen.autorotateToLandscapeRight = true;
         UnityEngine.Screen.orientation = UnityEngine.ScreenOrientation.AutoRotation;
      }

      /// <summary>
      /// Sets up the default preferences stored on the device. It chooses the callback for when
      /// the resources are loaded into one that spawns the PokerApp - since new player prefs require
      /// we load the localized resources.
      /// </summary>
      protected override void OnNewPlayerPrefs()
      {
         Log.Info(LogUtil.ChannelMessage(Channel, "New player prefs"));
         spawnAppOnResourcesLoaded = true;
      }

      /// <summary>
      /// Sets up short read requests that need to be run back-to-back
      /// </summary>
      private void OnPlayerPreferencesLoaded(Feature feature, string name, bool successful)
      {
         if (successful && spawnAppOnResourcesLoaded)
         {
            ((PlayerPreferencesFeature)feature).CreateDefaultSettings();
         }
         CasinoApp.Instance.features.Request(PreAuthAppConfigName, OnPreAuthConfigLoaded);
      }

      private void OnCoreAssetsLoaded()
      {
         if (spawnAppOnResourcesLoaded)
         {
            SpawnApp();
         }
         crashReporter.Init();
         CasinoApp.Instance.userChanged += CasinoNotificationManager.Instance.OnAppUserChanged;
         CasinoNotificationManager.Instance.CheckForNotificationsOnStartup();
         CasinoApp.Instance.features.Request<PlayerPreferencesFeature>(PlayerPreferencesFeature.Name, OnPlayerPreferencesLoaded);
      }

      private void OnPreAuthConfigLoaded(Feature feature, string name, bool successful)
      {
         Log.Info(LogUtil.ChannelMessage(Channel, "Pre-auth config loaded: {0}", successful));
         SetupZTrack();
         SetupDRAVALIN();
         CheckForGameUnavailable();
      }

   }
}
