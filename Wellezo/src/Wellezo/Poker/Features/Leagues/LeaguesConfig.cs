using Wellezo.Casino;
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Features.Leagues {
    public class LeaguesConfig : ScriptableObjectSingleton<LeaguesConfig>
    {
        // the file name of the LeaguesConfig
        public const string SettingsFilename = "LeaguesConfg.asset";
        
        // the directory path to the settings
        public const string SettingsPath = "Games/Poker/Resources";

        public string badgeImageAtlas;
        public string tierImageNameSeparater;
        public string eliteImageSuffix;
    }
}
