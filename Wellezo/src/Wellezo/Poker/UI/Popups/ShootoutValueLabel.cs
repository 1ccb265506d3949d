/*
 * A Behaviour on a required UILabel. Its inspector-set shootoutKey picks one shootout value: the
 * tournament winnings, a round's place, or the entry fee.
 */
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Poker.Auth;
using Wellezo.Poker.Features.Shootout;
using Behaviour = Wellezo.Casino.Unity.Behavior;

namespace Wellezo.Poker.UI.Popups
{
	[UnityEngine.RequireComponent(typeof(UILabel))]
    public class ShootoutValueLabel : Behaviour
    {
        public string stringKey;

        /// <summary>
        /// There are 17 members: winnings, then first to fifth place, each for rounds 1 to 3, then
        /// the entry fee. Unity stores enum fields by number, so inserting a member shifts every
        /// saved shootoutKey after it.
        /// </summary>
        public enum ShootoutKey
        {
            TournamentWinnings,
			Round1First,
            Round2First,
            Round3First,
            Round1Second,
            Round2Second,
            Round3Second,
            Round1Third,
            Round2Third,
            Round3Third,
            Round1Fourth,
            Round2Fourth,
            Round3Fourth,
            Round1Fifth,
            Round2Fifth,
            Round3Fifth,
            TournamentEntryFee
        }

        public ShootoutKey shootoutKey;

        public UILabel label;

        public void Awake()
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
