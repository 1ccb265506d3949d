namespace Wellezo.Casino.Config
{
    using System.Collections.Generic;
    using UnityEngine;

    public class AppConfig : ScriptableObjectSingleton<AppConfig>
    {
        // Data in this file determines the appClass that is passed to the platform at startup
        public const string SettingsFilename = "AppConfig.asset";
        public const string SettingsPath = "Games/Poker/Resources";

        //AppClass sent to platform which selects PokerApp object to use (dev, staging, dev-short-round, ai-natives, prod, etc);
        public string appClass;
        public string crittercismIosProductionAppId;
        public string crittercismIosStagingAppId;
        public string crittercismAndroidProductionAppId;
        public string crittercismAndroidStagingAppId;
        public ServerList serverList;

        //Put in LoadingScreenPrefab name to override standard starting screen
        public string LoadingScreenPrefab;

        public string[] featureLevers;

        public List<Font> allowedFonts;
    }
}
