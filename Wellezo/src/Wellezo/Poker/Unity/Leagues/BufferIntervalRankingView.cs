/*
 * Leagues view with serialized references to a friends ranking data source, a table view and the
 * roots of the friend leaderboard, leagues bucket and leaderboards tab. Its Start, Initialize,
 * button handlers and helpers have empty bodies.
 */
using UnityEngine;
using Wellezo.Casino.Unity.UI.DynamicTable;

namespace Wellezo.Poker.Unity.Leagues
{
	public class BufferIntervalRankingView : BaseLeaguesView
	{
		[SerializeField]
		private LeaguesRankingDataSource friendSource;
		[SerializeField]
		private DynamicTableView tableView;
		[SerializeField]
		private GameObject friendLeaderboardRoot;
		[SerializeField]
		private GameObject leaguesBucketRoot;
		[SerializeField]
		private GameObject leaderboardsTabRoot;

		private void Start()
		{
		}

		public override void Initialize()
		{
		}

		public void FriendButtonPressed()
		{
		}

		public void BucketButtonPressed()
		{
		}

		public void HelpButtonPressed()
		{
		}

		private void SetDataSourceForLeaderboardTableView(DynamicTableDataSource dataSource)
		{
		}

		private void TrackLeaderboardStat(string className, string genus)
		{
		}
	}
}
