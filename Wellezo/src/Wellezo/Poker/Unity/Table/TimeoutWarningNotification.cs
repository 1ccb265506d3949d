/*
 * Shows a timed banner when the table reports missed turns through TableState.TimeoutWarning. Each
 * warning dismisses any banner still up, picks text and a tracking code from the turns missed and
 * left, and asks for a pinned, non-blocking popup. Once that popup is loaded, it is labelled and
 * logged. lastPopup tracks the banner on screen and is cleared by dismissal or ClearBanner.
 */
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Analytics;
using Wellezo.Poker.UI;
using Wellezo.Poker.Table.State;
using UnityEngine;
using Wellezo.Casino;
using LocalizationService = Wellezo.Casino.Localization.LocalizationService;

namespace Wellezo.Poker.Unity.Table
{
    public class TimeoutWarningNotification : Behavior
    {
        /// <summary>
        /// Timer value for warning banners; the all-clear banner uses 2.
        /// </summary>
        private const int TimeoutPopupTimeout = 5;

        [SerializeField] private string timeoutWarningPopupName;
        
        [SerializeField] private string timeoutWarningMultipleTurnsLeftKey;
        [SerializeField] private string timeoutWarningOneTurnLeftKey;
        [SerializeField] private string timeoutWarningRemovedKey;

        private Popup lastPopup;
        private int lastMissedTurn;

        public void Awake()
        {
            TableState.TimeoutWarning += ShowTimeoutWarningBanner;
        }

        public void OnDestroy()
        {
            TableState.TimeoutWarning -= ShowTimeoutWarningBanner;
            ClearBanner();
        }

        public void ShowTimeoutWarningBanner(int turnsMissed, int maxMissedTurns)
        {
            // Example with 3 turns allowed: 1 missed leaves 2 and uses the multiple-turns text
            // with both counts, 2 missed leaves 1 and uses the one-turn text, and 0 missed means
            // the warning was lifted and uses the removed text.
            int turnsLeft = maxMissedTurns - turnsMissed;

            string textToUse =  null;
            string trackGenus =  null;
            int bannerTimeout;

            if (turnsMissed == 0)
            {
                textToUse = LocalizationService.Get(timeoutWarningRemovedKey);
                trackGenus = Zybit.TimeoutDisplayBanner.BannerRemovedCountICode;
                bannerTimeout = 2;
            }
            else if (turnsLeft > 1)
            {
                textToUse = LocalizationService.Get(timeoutWarningMultipleTurnsLeftKey, null, turnsMissed, turnsLeft);
                trackGenus = Zybit.TimeoutDisplayBanner.BannerDisplayedCountICode;
                bannerTimeout = TimeoutPopupTimeout;
            }
            else
            {
                textToUse = LocalizationService.Get(timeoutWarningOneTurnLeftKey);
                trackGenus = Zybit.TimeoutDisplayBanner.BannerDisplayedCountICode;
                bannerTimeout = TimeoutPopupTimeout;
            }

            // The previous banner is dismissed before a new one is asked for, so at most one is
            // tracked.
            ClearBanner();

            lastMissedTurn = turnsMissed;

            PopupConfig config = new PopupConfig();
            config.cleanupOnDismiss = true;
            config.showModalEffect = false;
            config.enableBlockLayer = false;
            config.isPositionPinned = true;
            config.ShowBackPlate = true;

            // The callback sets lastPopup; the timer below is applied only if lastPopup is set
            // when Show returns, which is the case when the callback has already run.
            ApplicationMonoBehaviour.popupController.Show(timeoutWarningPopupName, config, delegate (GameObject popup)
            {
                Popup newPopup = popup.GetComponent<Popup>();

                // A loaded object without a Popup component is not tracked, labelled or timed.
                if (newPopup == null)
                {
                    lastPopup = null;
                    return;
                }

                newPopup.dismissed += OnBannerDismissed;
                lastPopup = newPopup;

                LogTimeoutWarningBanner(lastMissedTurn, trackGenus);

                lastPopup.SetLabel(textToUse);
                // With the resident feature present, the banner takes the popup controller's modal
                // layer color.
                if (CasinoApp.Instance.features.GetFeature(ResidentFeature.Identifier) != null)
                {
                    lastPopup.SetModalLayerColor(ApplicationMonoBehaviour.popupController.modalLayerColor);
                }
            });
            if (lastPopup != null)
            {
                lastPopup.DismissOnTimer(bannerTimeout);
            }
        }

        public void ClearBanner()
        {
            if (lastPopup != null)
            {
                lastPopup.Dismiss();
                lastPopup.dismissed -= OnBannerDismissed;
                lastPopup = null;
            }
        }

        /// <summary>
        /// Clears the reference when the banner closes on its own, so ClearBanner does not dismiss
        /// it again.
        /// </summary>
        void OnBannerDismissed(Popup popup, PopupDismissedEventArgs args)
        {
            lastPopup = null;
        }

        private void LogTimeoutWarningBanner(int turnsMissed, string trackGenus)
        {
            // Logs lastMissedTurn, which ShowTimeoutWarningBanner sets before requesting the
            // popup, together with the chosen tracking code.
            new FlowClickPopUpLogger(lastMissedTurn, trackGenus).Track();
        }
    }
} // namespace
