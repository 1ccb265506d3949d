using Wellezo.Casino.FeatureFramework;

namespace Wellezo.Poker.Features.DailyDrip {
    /// <summary>
    /// The daily drip's XP ramp: the XP multiplier it gives (1.25 for a quarter more XP).
    /// </summary>
    public class XPRampFeature : InstantFeature {

        public XPRampFeature(float multiplier) {
            this.XPMultiplier = multiplier;
        }

        public float XPMultiplier {
            private set;
            get;
        }
    }
}
