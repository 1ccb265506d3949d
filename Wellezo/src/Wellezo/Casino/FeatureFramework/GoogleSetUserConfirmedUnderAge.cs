/*
 * Sends the googleSetUserConfirmedUnderAge action through AjaxFeature's default Init and accepts
 * any successful reply; its HandleSuccess does nothing more.
 */
using Wellezo.Casino.Network;
using Wellezo.Casino.Utility;
using Wellezo.Core.Util;

namespace Wellezo.Casino.FeatureFramework
{
    [CasinoFeature(GoogleSetUserConfirmedUnderAge.Name)]
    public partial class GoogleSetUserConfirmedUnderAge : AjaxFeature
    {
        public const string Name = "GoogleSetUserConfirmedUnderAge";
        private const string Action = "googleSetUserConfirmedUnderAge";

        public GoogleSetUserConfirmedUnderAge() : base()
        {
        }

        protected override AjaxRequest GetRequest()
        {
            return new AjaxActionRequest(Action);
        }

        protected override bool ValidateResponse(AjaxResponse response)
        {
            return true;
        }

        protected override void HandleSuccess(AjaxResponse response)
        {
            // Nothing else to do here or in UUM at the moment
        }

        protected override void HandleFailure(AjaxResponse response)
        {
            // A failed reply is raised as an EPConnectionException that carries the response, at
            // WARNING level.
            throw new EPConnectionException(response, Logger.Level.WARNING);
        }
    }
}
