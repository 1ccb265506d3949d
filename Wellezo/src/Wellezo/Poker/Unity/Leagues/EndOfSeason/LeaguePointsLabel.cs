/*
 * Label that shows the user's league points once the leagues feature is initialized: those of the
 * current season, or of the season before, depending on useCurrentSeason.
 */
using Wellezo.Casino;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Poker.Features.Leagues;

namespace Wellezo.Poker.Unity.Leagues.EndOfSeason
{
	public class LeaguePointsLabel : Behavior
	{
		public UILabel targetLabel;
		public bool useCurrentSeason;

		private void Start()
		{
			CasinoApp.Instance.features.Request(LeaguesFeature.PrefabName, OnLeaguesFeatureInitialized);
		}

		private void OnDestroy()
		{
			CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(LeaguesFeature.PrefabName, OnLeaguesFeatureInitialized);
		}

		/// <summary>
		/// Shows the user's league points of the current season, or of the season before.
		/// </summary>
		private void OnLeaguesFeatureInitialized(Feature genericFeature, string name, bool successful)
		{
			// The handler removes itself on the first callback, so the label is set only once.
			// OnDestroy also removes it, in case that callback never came.
			CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(LeaguesFeature.PrefabName, OnLeaguesFeatureInitialized);

			LeaguesFeature leaguesFeature = genericFeature as LeaguesFeature;

			if (null != leaguesFeature)
			{
				// N0 formats with group separators and no decimals, so 12345 appears as 12,345 in
				// an English culture.
				targetLabel.text = string.Format("{0:N0}", useCurrentSeason ? leaguesFeature.seasonLeaguesPoints : leaguesFeature.previousSeasonLeaguePoints);
			}
		}
	}
}
