using Wellezo.Casino;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.Assets;
using Wellezo.Core.Util;
using Wellezo.Poker.Notifications;

using ChatModule = Wellezo.Zrt.Chat;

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
      /// Initialize all Poker specific systems
      /// </summary>
      public override void BootstrapAwake()
      {
      }

      private void EnableChannelLogs()
      {
      }

      private void LoadCoreAssetBundle()
      {
      }

      public void SetupDRAVALIN()
      {
      }

      public override void BootstrapUpdate()
      {
      }

      public override void BootstrapOnDestroy()
      {
      }

      private void CheckForGameUnavailable()
      {
      }

      public void OnGameUnavailableRequired(string title, string body)
      {
      }

      public void OnGameUnavailableNotRequired()
      {
      }

      public void OnGameUnavailableFailed()
      {
      }

      private void RemoveGameUnavailableListeners()
      {
      }

      /// <summary>
      /// Check if the device is low quality and use low quality settings if so.
      /// </summary>
      private void SetUpQualitySetting()
      {
      }

      private void SetUpScreenOrientation()
      {
      }

      /// <summary>
      /// Sets up the default preferences stored on the device. It chooses the callback for when
      /// the resources are loaded into one that spawns the PokerApp - since new player prefs require
      /// we load the localized resources.
      /// </summary>
      protected override void OnNewPlayerPrefs()
      {
      }

      /// <summary>
      /// Sets up short read requests that need to be run back-to-back
      /// </summary>
      private void OnPlayerPreferencesLoaded(Feature feature, string name, bool successful)
      {
      }

      private void OnCoreAssetsLoaded()
      {
      }

      private void OnPreAuthConfigLoaded(Feature feature, string name, bool successful)
      {
      }

   }
}
