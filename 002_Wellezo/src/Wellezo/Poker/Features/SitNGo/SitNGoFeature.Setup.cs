using Wellezo.Casino.FeatureFramework;

namespace Wellezo.Poker.Features.SitNGo
{
    public partial class SitNGoFeature
    {
        /// <summary>
        /// Whether the table selector shows the player's own stakes rather than the lobby's default ones.
        /// </summary>
        public bool UsePrivateConfig { get; set; }

        /// <summary>
        /// The feature's destinations (find a tournament, the table selector, a failed find) are the lobby's once
        /// it is loaded.
        /// </summary>
        protected override void Init()
        {
            this.AddSitNGoDestinations();
            base.Init();
        }
    }
}
