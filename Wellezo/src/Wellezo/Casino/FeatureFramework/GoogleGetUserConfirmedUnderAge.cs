using Wellezo.Casino.Network;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.FeatureFramework
{
    [CasinoFeature(GoogleGetUserConfirmedUnderAge.Name)]
    public partial class GoogleGetUserConfirmedUnderAge : AjaxFeature
    {
        public const string Name = "GoogleGetUserConfirmedUnderAge";
        private const string ResponseKey = "keyIsSet";
        private const string Action = "googleGetUserConfirmedUnderAge";

        private bool keyIsSet;

        public GoogleGetUserConfirmedUnderAge() : base()
        {
        }


        protected override AjaxRequest GetRequest()
        {
            return new AjaxActionRequest(Action);
        }

        protected override bool ValidateResponse(AjaxResponse response)
        {
            return response.responseData.ContainsKey(ResponseKey);
        }

        protected override void HandleSuccess(AjaxResponse response)
        {
            response.responseData.TryGetValueAs(ResponseKey, false, out keyIsSet);
            // The UUM will do what it needs with this class to relay value
        }

        protected override void HandleFailure(AjaxResponse response)
        {
            // Also returned when there is no user confirmed under age token set
            // Do not throw error.
        }
    }
}
