using Wellezo.Casino;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.Features.Leagues;

namespace Wellezo.Poker.Unity.Leagues.EndOfSeason
{
	public class EndOfSeasonPopup : Popup
	{
		/// <summary>
		/// The user has seen the season's result: it is kept from showing again, and the popup goes.
		/// </summary>
		public void FinishEndOfSeasonSummary()
		{
			LeaguesFeature leaguesFeature = CasinoApp.Instance.features.GetFeature(LeaguesFeature.PrefabName) as LeaguesFeature;

			if (null != leaguesFeature)
			{
				leaguesFeature.UpdateLastViewedSeasonPerformanceId();
			}

			Dismiss();
		}

		public void TrackEndOfSeasonStat(string phylum, string genus)
		{
		}
	}
}
