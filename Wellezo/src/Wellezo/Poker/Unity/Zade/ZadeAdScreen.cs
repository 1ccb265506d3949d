using UnityEngine;
using Zap;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.Features.Zade;

namespace Wellezo.Poker.Unity.Zade
{
    /// <summary>
    /// The full-screen Zade ad (an interstitial or prestitial slot) laid over the screen it shows on; its prefab is
    /// ZadeAdManager.InterstitialPrefabName.
    /// </summary>
    public class ZadeAdScreen : MonoBehaviour
    {
        public static ZadeAdScreen CurrentScreen { get; private set; }

        public string adSlotName;
        public Ad ad;
        public string screenName;

        public static void CreateOverlay(string adSlotName, Ad ad = null)
        {
            PopupFactory.Instance.OverlayPopup(ZadeAdManager.InterstitialPrefabName, delegate(GameObject popup)
            {
                CurrentScreen = popup.GetComponent<ZadeAdScreen>();
                CurrentScreen.adSlotName = adSlotName;
                CurrentScreen.ad = ad;
            });
        }

        /// <summary>The screen the ad now shows over.</summary>
        public void SetScreen(string screenName)
        {
            this.screenName = screenName;
        }
    }
}
