/*
 * A Behaviour for a label. It holds a string key, the UILabel and a ShootoutFeature reference,
 * plus a feature-framework callback and a public UpdateLabel.
 */
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Poker.Auth;
using Wellezo.Poker.Features.Shootout;
using Behaviour = Wellezo.Casino.Unity.Behavior;

namespace Wellezo.Poker.UI.Popups
{
	/// <summary>
	/// Unity adds a UILabel with this component and blocks removing it while this component is
	/// present.
	/// </summary>
	[UnityEngine.RequireComponent(typeof(UILabel))]
    public class ShootoutRoundLabel : Behaviour
    {
        public string stringKey;

        public UILabel label;

        private ShootoutFeature feature;

        public void Awake()
        {
        }

        private void OnDestroy()
        {
        }

        public void FeatureInitializedHandler(Feature genericFeature, string name, bool successful)
        {
        }

        public void UpdateLabel()
        {
        }
    }
}
