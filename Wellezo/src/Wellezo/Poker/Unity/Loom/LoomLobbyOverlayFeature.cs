using System.Collections.Generic;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.Popups;

namespace Wellezo.Poker.Unity.Loom
{
    /// <summary>
    /// The overlay over the lobby that shows the screens asked for (e.g. the buy page) by their popup prefab names,
    /// one after another as the popup controller shows them.
    /// </summary>
    [CasinoFeature(LoomLobbyOverlayFeature.Name)]
    public class LoomLobbyOverlayFeature : InstantFeature
    {
        public const string Name = "LoomLobbyOverlayFeature";

        private static readonly List<string> activeScreens = new List<string>();

        public static void AddActiveScreen(string screenName)
        {
            activeScreens.Add(screenName);
        }

        public void OpenLoomLobbyOverlay()
        {
            foreach (string screenName in activeScreens)
            {
                ApplicationMonoBehaviour.popupController.Show(screenName, new PopupConfig(), null);
            }
            activeScreens.Clear();
        }
    }
}
