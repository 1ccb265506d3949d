namespace Wellezo.Casino.FeatureFramework
{
    /// <summary>
    /// The name the resident feature is loaded under; banners take the controller's modal colour while it is loaded.
    /// </summary>
    public static class ResidentFeature
    {
        public const string Identifier = "ResidentFeature";
    }
}
