/*
 * Starts an abuse report for one player on press. The id comes from zid or a profile dictionary. A
 * press first asks the server for that player's abuse category. Either answer leads to
 * InitiateReportAbuseRequest: with the category on success, and without it otherwise. Press
 * tracking is switched on through trackPress.
 */
using Wellezo.Casino.Platform;
using Wellezo.Casino.Network;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Analytics;
using Wellezo.Casino.Analytics;
using Wellezo.Poker.UI.Popups;

namespace Wellezo.Poker.UI.Profile
{
    public partial class ReportAbuseButton : Behavior
    {
        private const string AbuseCategoryKey = "abuseCategory";
        private const string ResultKey = "res";

        public bool trackPress;
        
        private string playerZid;

        /// <summary>
        /// Id for the player we're reporting abuse for
        /// </summary>
        public string zid
        {
            set
            {
                playerZid = value;
            }
        }

        public void UpdateFromDictionary(CheckableDictionary dictionary)
        {
            long longZid = dictionary.GetValue<long>(ProfileStrings.PlayerIdKey);
            zid = longZid.ToString();
        }

        public void OnPress(bool isDown)
        {
            // Only the press, not the release, starts a request.
            if (!isDown)
            {
                return;
            }

            if (trackPress)
            {
                Service.Get<ZTrackTracker>().TrackEvent(
                    StaticEvents.Lobby.Counter.Flow, 
                    StaticEvents.ProfilePopup.Kingdom, 
                    LobbyTabButton.ZTrackTypeMain, 
                    string.Empty,
                    string.Empty,
                    LobbyTabButton.ZTrackTypeProfilePopup, 
                    StaticEvents.Lobby.Genus.Click);
            }

            RequestHandler.AjaxSucceededHandler successHandler = HandleSuccessfulGetAbuseCategoryRequest;
            RequestHandler.AjaxFailedHandler failHandler = HandleFailedGetAbuseCategoryRequest;
            CheckableDictionary request = new CheckableDictionary();
            // playerZid is sent as set; if no id was ever set, it is null.
            request.Add(ProfileStrings.PlayerIdKey, playerZid);

            RequestHandler.MakeAjaxRequest(
                    ProfileStrings.AbuseCategoryActionKey, request, successHandler, failHandler);
        }

        private void HandleFailedGetAbuseCategoryRequest(AjaxResponse response)
        {
            InitiateReportAbuseRequest();
        }

        private void HandleSuccessfulGetAbuseCategoryRequest(AjaxResponse response)
        {
            CheckableDictionary result = response.Data as CheckableDictionary;

            // A successful call whose res field equals the error value is handled as a failure, so
            // the report goes out without a category.
            if (result.Check(ResultKey) && (result.GetValue(ResultKey) as string) == ProfileStrings.ErrorValue)
            {
                HandleFailedGetAbuseCategoryRequest(response);
                return;
            }

            // The category is read with an as cast, so a non-string value arrives as null.
            InitiateReportAbuseRequest(result[AbuseCategoryKey] as string);
        }
    }
}
