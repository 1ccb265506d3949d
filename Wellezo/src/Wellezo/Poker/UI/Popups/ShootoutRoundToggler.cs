/*
 * A Behaviour holding a public array of round numbers, roundsToShow, and a handler with the
 * feature-framework callback signature (feature, name, successful).
 */
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Poker.Features.Shootout;
using Behaviour = Wellezo.Casino.Unity.Behavior;

namespace Wellezo.Poker.UI.Popups
{
    public class ShootoutRoundToggler : Behaviour
    {
        public int[] roundsToShow;

        private void Awake()
        {
        }

        private void OnDestroy()
        {
        }

        public void FeatureInitializedHandler(Feature genericFeature, string name, bool successful)
        {
        }
    }
}
