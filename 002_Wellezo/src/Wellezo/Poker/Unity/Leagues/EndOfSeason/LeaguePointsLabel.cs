using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.Unity.Leagues.EndOfSeason
{
	public class LeaguePointsLabel : Behavior
	{
		public UILabel targetLabel;
		public bool useCurrentSeason;

		private void Start()
		{
		}

		private void OnDestroy()
		{
		}

		private void OnLeaguesFeatureInitialized(Feature genericFeature, string name, bool successful)
		{
		}
	}
}
