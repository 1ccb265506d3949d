namespace Wellezo.Casino.FeatureFramework
{
    using Wellezo.Casino.Smartfox;
    using Wellezo.Casino.Zoom;

    public abstract partial class Feature
    {
        /// <summary>
        /// The active game-server session and the game's config variables, as the features reach them.
        /// </summary>
        protected IZoomFeature zoomFeature
        {
            get { return SmartfoxConnectionManager.Instance; }
        }
    }
}
