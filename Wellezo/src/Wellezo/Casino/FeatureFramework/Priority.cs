namespace Wellezo.Casino.FeatureFramework
{
    /// <summary>
    /// A feature's loading priority, as its [CasinoFeature] attribute gives it.
    /// </summary>
    public enum Priority
    {
        Normal,
        Low
    }
}
