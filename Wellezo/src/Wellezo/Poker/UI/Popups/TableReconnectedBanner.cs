/*
 * Shows a banner after a table reconnect, with text and layout picked by the reconnect case.
 * ShowBanner opens the banner prefab by name and, in its callback, logs the case and calls
 * Initialize. Initialize first picks the layout and then fills its label. Awake checks that both
 * layouts are wired. The close, timeout and action handlers all end in DismissPopup.
 */
using UnityEngine;
using Wellezo.Casino.Analytics;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.Analytics;
using Wellezo.Poker.Unity.Table;
using Localizer = Wellezo.Casino.Localization.LocalizationService;

namespace Wellezo.Poker.UI.Popups
{
    public class TableReconnectedBanner : BannerPopup
    {
        private const string ReconnectedPopupName = "TableReconnectedBanner";
        private const int VacantSeatUnavailable = -1;
        
        private const string ZTrackPopupStateCountCounter = "flow";
        private const string ZTrackPopupStateCountKingdom = "disconnect_banner";
        
        [SerializeField]
        private TableReconnectedBannerLayout buttonLayout;
        [SerializeField]
        private TableReconnectedBannerLayout noButtonLayout;
        [SerializeField]
        private string localizationKeySeated;
        [SerializeField]
        private string localizationKeyStoodUp;
        [SerializeField]
        private string localizationKeyStanding;

        private TableReconnectedBannerLayout targetLayout;
        private ReconnectCase reconnectCase;

        public static void ShowBanner(TableReconnectInfo reconnectInfo)
        {
            ShowBanner(
                "TableReconnectedBanner",
                (popup) =>
                {
                    var bannerTableReconnected = popup.GetComponent<TableReconnectedBanner>();

                    // Every case is logged with the room genus before Initialize runs.
                    LogCounter(reconnectInfo.Case, StaticEvents.TableBanner.Room);
                    bannerTableReconnected.Initialize(reconnectInfo.Case);
                });
        }

        private static void LogCounter(ReconnectCase reconnectCase, string trackGenus)
        {
            ZTrackTracker tracker = Service.Get<ZTrackTracker>();

            // The fields are, in order: counter, kingdom, the hold'em family, the literal
            // autoreconnect, the case name and the genus passed in.
            tracker.TrackEvent(
                ZTrackPopupStateCountCounter,
                ZTrackPopupStateCountKingdom,
                StaticEvents.Shared.HoldemFamily,
                "autoreconnect",
                reconnectCase.ToString(),
                trackGenus);
        }

        public void Awake()
        {
            // Each check only logs an error when a field is unset; it does not stop the banner.
            buttonLayout.ValidateInspectorFields();
            noButtonLayout.ValidateInspectorFields();
        }

        public void Initialize(ReconnectCase reconnectCase)
        {
            this.reconnectCase = reconnectCase;

            // Order matters: InitializeLabels writes to targetLayout, which
            // InitializeContentLayout sets.
            InitializeContentLayout();
            InitializeLabels();
        }

        public void ActionButtonPressed()
        {
            SelectNewTable();
            DismissPopup();
        }

        public void CloseButtonPressed()
        {
            DismissPopup();
        }

        /// <summary>
        /// Does what the close button does: it only dismisses.
        /// </summary>
        public void TimedSelfDestruct()
        {
            DismissPopup();
        }

        private void InitializeContentLayout()
        {
            bool bannerHasButtons;

            switch (reconnectCase)
            {
                // These three cases show no buttons; every other case, including Seated and
                // StoodUp, shows the button layout. Exactly one layout is active afterwards.
                case ReconnectCase.Moved:
                case ReconnectCase.Standing:
                case ReconnectCase.UnregisteredPlayer:
                    noButtonLayout.topLevelGameObject.SetActive(true);

                    buttonLayout.topLevelGameObject.SetActive(false);
                    targetLayout = noButtonLayout;

                    bannerHasButtons = false;
                    break;

                default:
                    buttonLayout.topLevelGameObject.SetActive(true);

                    noButtonLayout.topLevelGameObject.SetActive(false);
                    targetLayout = buttonLayout;

                    bannerHasButtons = true;
                    break;
            }

            // Button layouts send one more event here, with the same fields ShowBanner's
            // LogCounter sent.
            if (bannerHasButtons)
            {
                Service.Get<ZTrackTracker>().TrackEvent(
                    TableReconnectedBanner.ZTrackPopupStateCountCounter,
                    TableReconnectedBanner.ZTrackPopupStateCountKingdom,
                    StaticEvents.Shared.HoldemFamily,
                    "autoreconnect",
                    this.reconnectCase.ToString(),
                    StaticEvents.TableBanner.Room);
            }
        }

        private void InitializeLabels()
        {
            string targetLabelText;

            // Cases without a key of their own, such as Moved or UnregisteredPlayer, get an empty
            // body; Standing gets text on the no-button layout.
            switch (reconnectCase)
            {
                case ReconnectCase.Seated:
                    targetLabelText = Localizer.Instance.GetTextByKey(localizationKeySeated);
                    break;

                case ReconnectCase.StoodUp:
                    targetLabelText = Localizer.Instance.GetTextByKey(localizationKeyStoodUp);
                    break;

                case ReconnectCase.Standing:
                    targetLabelText = Localizer.Instance.GetTextByKey(localizationKeyStanding);
                    break;

                default:
                    targetLabelText = string.Empty;
                    break;
            }

            targetLayout.bodyLabel.text = targetLabelText;
        }

        private void SelectNewTable()
        {
        }
    }
}
