using Wellezo.Casino.Unity.UI.Popups;

namespace Wellezo.Poker.Unity.Leagues.EndOfSeason
{
	public class EndOfSeasonPopup : Popup
	{
		public void FinishEndOfSeasonSummary()
		{
		}

		public void TrackEndOfSeasonStat(string phylum, string genus)
		{
		}
	}
}
