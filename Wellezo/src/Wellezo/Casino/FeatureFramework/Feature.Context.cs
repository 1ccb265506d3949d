namespace Wellezo.Casino.FeatureFramework
{
    public abstract partial class Feature
    {
        /// <summary>
        /// What the feature tells its views once initialized (e.g. MOTDContext), where it has anything; else null.
        /// </summary>
        public object context { get; protected set; }
    }
}
