/*
 * Fetches experiment assignments with the getExperiments action at startup and accepts a response
 * only if it holds "exps". That list is loaded into CasinoApp.Instance.experiments, whose
 * GetVariant FeatureRegistry.Request(string) uses to choose a feature's class variant.
 */
namespace Wellezo.Casino.Config
{
    using Wellezo.Casino.FeatureFramework;
    using Wellezo.Casino.Network;
    using Wellezo.Casino.Utility;
    using Wellezo.Core.Util;

    [CasinoFeature(Name, (uint)Variant.Felt)]
    public partial class GetExperiments : AjaxFeature
    {
        public const string Name = "feature.ExperimentRetriever";
        const string ExperimentsKey = "exps";
        const string Action = "getExperiments";

        public GetExperiments()
        {

        }

        protected override void Init()
        {
            // Sent through UpdateFeatureWithRequest, so the base Init's log line is skipped.
            UpdateFeatureWithRequest();
        }

        protected override AjaxRequest GetRequest()
        {
            return new AjaxActionRequest(Action);
        }

        protected override bool ValidateResponse(AjaxResponse response)
        {
            return response.responseData.ContainsKey(ExperimentsKey);
        }

        protected override void HandleFailure(AjaxResponse response)
        {
            FinishInitialization(false);
        }

        protected override void HandleSuccess(AjaxResponse response)
        {
            CheckableList experiments = response.responseData.GetChecked<CheckableList>(ExperimentsKey, null);

            // A null list loads nothing but still reports success.
            if (experiments != null)
            {
                CasinoApp.Instance.experiments.LoadData(experiments);
            }

            FinishInitialization(true);
        }
    }
}
