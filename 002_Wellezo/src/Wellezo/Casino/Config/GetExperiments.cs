namespace Wellezo.Casino.Config
{
    using Wellezo.Casino.FeatureFramework;
    using Wellezo.Casino.Network;
    using Wellezo.Core.Util;

    [CasinoFeature(Name, (uint)Variant.Felt)]
    public partial class GetExperiments : AjaxFeature
    {
        public const string Name = "feature.ExperimentRetriever";
        const string ExperimentsKey = "exps";

        public GetExperiments()
        {

        }

        protected override void Init()
        {
            UpdateFeatureWithRequest();
        }

        protected override void HandleFailure(AjaxResponse response)
        {
            FinishInitialization(false);
        }

        protected override void HandleSuccess(AjaxResponse response)
        {
            FinishInitialization(true);
        }
    }
}
