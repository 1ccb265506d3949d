/*
 * Fetches server-side levers with the getLevers action and stores them in
 * CasinoApp.Instance.levers: each entry of "featureLevers" as a string and each entry of
 * "featureEnables" as a bool. A response is accepted only if it has both keys. Either dictionary
 * may still come back null from GetChecked, and its part is then skipped.
 */
namespace Wellezo.Casino.Config
{
    using Wellezo.Casino.FeatureFramework;
    using Wellezo.Casino.Network;
    using Wellezo.Casino.Utility;
    using Wellezo.Core.Util;

    [CasinoFeature(Name, (uint)Variant.Felt)]
    public partial class GetLevers : AjaxFeature
    {
        public const string Name = "GetLevers";
        const string FeatureEnableKey = "featureEnables";
        const string FeatureLeversKey = "featureLevers";
        const string FeaturePrefix = "featureLevers";
        const string FeatureFormat = "feature.{0}.{1}";
        const string Action = "getLevers";

        public GetLevers()
        {

        }

        protected override void Init()
        {
            // Goes through UpdateFeatureWithRequest, skipping the base Init's log line.
            UpdateFeatureWithRequest();
        }

        protected override AjaxRequest GetRequest()
        {
            return new AjaxActionRequest(Action);
        }

        protected override bool ValidateResponse(AjaxResponse response)
        {
            return response.responseData.ContainsKey(FeatureLeversKey) && response.responseData.ContainsKey(FeatureEnableKey);
        }

        protected override void HandleFailure(AjaxResponse response)
        {
            FinishInitialization(false);
        }

        protected override void HandleSuccess(AjaxResponse response)
        {

            CheckableDictionary levers = response.responseData.GetChecked<CheckableDictionary>(FeatureLeversKey, null);
            CheckableDictionary enables = response.responseData.GetChecked<CheckableDictionary>(FeatureEnableKey, null);

            if (levers != null)
            {
                foreach (string lever in levers.Keys)
                {
                    // A value GetChecked cannot supply falls back to the empty-string default.
                    CasinoApp.Instance.levers.Set(lever, levers.GetChecked<string>(lever, string.Empty));
                }
            }

            if (enables != null)
            {
                foreach (string featureName in enables.Keys)
                {
                    // Nonzero means enabled: 1 or 2 give true, while 0 or a missing value give
                    // false.
                    CasinoApp.Instance.levers.Set(featureName, enables.GetChecked<int>(featureName, 0) != 0);
                }
            }

            FinishInitialization(true);
        }
    }
}
