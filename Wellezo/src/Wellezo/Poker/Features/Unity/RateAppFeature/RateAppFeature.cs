/*
 * Registers the rate-app feature under "RateApp" and names the "OSRateApp" destination; its
 * constructor takes no arguments.
 */
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Poker;

namespace Wellezo.Poker.Features.Unity.RateAppFeature
{
    [CasinoFeature(Name)]
    public class RateAppFeature : InstantFeature
    {
        public const string Name = "RateApp";

        private const string OSRateAppDestination = "OSRateApp";

        public RateAppFeature()
        {
        }
    }
}
