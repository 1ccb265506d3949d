/*
 * A Behaviour holding a value label and a round number. It has constants for rounds one to three
 * and localization keys named for a locked round, a beaten round and the current round.
 */
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.Localization;
using Wellezo.Poker.Auth;
using Wellezo.Poker.Features.Shootout;
using Behaviour = Wellezo.Casino.Unity.Behavior;

namespace Wellezo.Poker.UI.Popups
{
	public class ShootoutRoundValueLabel : Behaviour
	{
		public UILabel valueLabel;
		public int round;

		/// <summary>
		/// Rounds are numbered from 1, so round should hold 1, 2 or 3 to match these constants.
		/// </summary>
		public const int RoundOne = 1;
		public const int RoundTwo = 2;
		public const int RoundThree = 3;

		private const string RoundLockedKey = "shootoutPanel.roundLocked";
		private const string RoundBeatenKey = "shootoutPanel.firstPlace";
		private const string CurrentRoundKey = "shootoutPanel.winnerRewardOneLine";

		private ShootoutFeature feature;

		public void Start()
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
