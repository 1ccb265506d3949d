/*
 * Shows a bankroll-protect banner after a reconnect to a table that was unreachable. ShowBanner
 * opens the prefab by name and passes the reconnect info to Initialize. Initialize logs two
 * events, writes the chip delta and repositions the parent table layout. Each button or timeout
 * logs the case under its own genus and dismisses; the details button also hands the info popup's
 * ShowPopup to DismissPopup.
 */
using Wellezo.Casino.Analytics;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Analytics;
using Wellezo.Poker.Unity.Table;
using Wellezo.Poker.UI.Disconnect;
using BankrollProtect = Wellezo.Poker.Analytics.StaticEvents.BankrollProtect;

using UnityEngine;

namespace Wellezo.Poker.UI.Popups
{
    public class TableReconnectedUnreachableProtectBanner : BannerPopup
    {
        private const string PopupPrefabName = "TableReconnectedUnreachableProtectBanner";

        private const string Counter = "flow";
        private const string Kingdom = "disconnect_banner";
        private const string Phylum = "holdem";

        [SerializeField]
        private GameObject handCompletedLearnMore;
        [SerializeField]
        private UILabel chipsDeltaLabel;
        [SerializeField]
        private UILabel chipsDeltaAmountLabel;
        [SerializeField]
        private string chipsDeltaPositiveLabelText;
        [SerializeField]
        private string chipsDeltaNegativeLabelText;
        [SerializeField]
        private UILabel chipsTotalAmountLabel;

        private UnreachableProtectTableReconnectInfo reconnectInfo;

        private void Awake()
        {
        }

        private void Initialize(UnreachableProtectTableReconnectInfo reconnectInfo)
        {
            this.reconnectInfo = reconnectInfo;

            // Two events go out on show: one with the view genus and one with the learn-more
            // genus.
            LogCounter(this.reconnectInfo.Case, StaticEvents.Lobby.Genus.View);
            LogCounter(this.reconnectInfo.Case, StaticEvents.BankrollProtect.LearnMore);
            // The delta is formatted with the shared comma number format.
            chipsDeltaAmountLabel.text = reconnectInfo.ActualChipsDelta.ToString(GlobalConstants.NUMBER_FORMAT_WITH_COMMA);
            // The parent must carry a UITable, or GetComponent returns null and this line throws.
            // Reposition lays the children out again now that the label text has changed.
            gameObject.transform.parent.GetComponent<UITable>().Reposition ();
        }

        public void MoreDetailsButtonPressed()
        {
            LogCounter(this.reconnectInfo.Case, StaticEvents.BankrollProtect.Click);
            // DismissPopup gets the info popup's ShowPopup as its callback instead of doing a
            // plain dismissal.
            DismissPopup(UnreachableProtectInfoPopupController.ShowPopup);
        }

        public void CloseButtonPressed()
        {
            LogCounter(this.reconnectInfo.Case, StaticEvents.Lobby.Genus.Close);
            DismissPopup();
        }

        public void TimedSelfDestruct()
        {
            // A timeout is logged with the close genus, like the close button.
            LogCounter(reconnectInfo.Case, StaticEvents.Lobby.Genus.Close);
            DismissPopup();
        }

        private static void LogCounter(UnreachableProtectReconnectCase reconnectCase, string trackGenus)
        {
            Service.Get<ZTrackTracker>().TrackEvent(
                Counter,
                Kingdom,
                StaticEvents.Shared.HoldemFamily,
                BankrollProtect.Name,
                reconnectCase.ToString(),
                trackGenus);
        }

        public static void ShowBanner(UnreachableProtectTableReconnectInfo reconnectInfo)
        {
            ShowBanner(
                PopupPrefabName,
                (popup) =>
                {
                    var bannerTableReconnected = popup.GetComponent<TableReconnectedUnreachableProtectBanner>();

                    bannerTableReconnected.Initialize(reconnectInfo);
                });
        }
    }
}
