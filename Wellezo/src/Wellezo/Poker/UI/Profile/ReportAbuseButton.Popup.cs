using LitJson;
using UnityEngine;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Utility;
using Wellezo.Core.Util;

namespace Wellezo.Poker.UI.Profile
{
    public partial class ReportAbuseButton
    {
        /// <summary>
        /// Opens the report-abuse popup for the player, with the abuse categories the back end gave (none when it gave none).
        /// </summary>
        private void InitiateReportAbuseRequest(string abuseCategories = null)
        {
            PopupFactory.Instance.CreatePopup(ReportAbusePopup.PopupName, delegate(GameObject popupObject)
            {
                ReportAbusePopup popup = popupObject.GetComponent<ReportAbusePopup>();
                popup.abuserZid = playerZid;
                if (!string.IsNullOrEmpty(abuseCategories))
                {
                    popup.InitFromCategoriesData(JsonUtils.ToCheckable(JsonMapper.ToObject(abuseCategories)));
                }
            });
        }
    }
}
