using Wellezo.Casino.Tracking.ZTrack;
using Wellezo.Poker.Features;
using Wellezo.Poker.Table;

namespace Wellezo.Casino.Unity
{
	/// <summary>
	/// Records what the player does on a page as a ZTrack event (Instance.Action).
	/// </summary>
	public static class AnalyticsTracker
	{
		public enum Action
		{
			Clicked,
			Tapped,
			Claimed
		}

		public enum Page
		{
			GameTable,
			OfferWall
		}

		private const string ActionCounter = "action";
		private const string ViewCounter = "view";

		public static readonly Tracker Instance = new Tracker();

		public class Tracker
		{
			/// <summary>
			/// An event of the counter given, with the page as kingdom, the element as phylum and the action as genus.
			/// </summary>
			public void Action(AnalyticsTracker.Action action, Page page, string element, string counter)
			{
				ZTrackPhpWrapper.Instance.TrackEvent(counter, page.ToString(), element, null, null, action.ToString());
			}

			/// <summary>
			/// An action event with the feature as kingdom, the element as phylum, the game type (when given) as
			/// class and the action as genus; answers the tracker for the next request.
			/// </summary>
			public Tracker ActionRequest(AnalyticsTracker.Action action, FeatureName feature, string element, string gameType = null)
			{
				ZTrackPhpWrapper.Instance.TrackEvent(ActionCounter, feature.ToString(), element, gameType, null, action.ToString());
				return this;
			}

			/// <summary>
			/// A view event of the page, shown from the feature.
			/// </summary>
			public Tracker ViewRequest(Page page, FeatureName feature)
			{
				ZTrackPhpWrapper.Instance.TrackEvent(ViewCounter, feature.ToString(), page.ToString(), null, null, null);
				return this;
			}
		}

		/// <summary>
		/// The game type of the table the user is at; null away from a table.
		/// </summary>
		public static string GetCurrentGameType()
		{
			PokerTableFeature feature = CasinoApp.Instance == null ? null : CasinoApp.Instance.features.GetFeature<PokerTableFeature>();
			PokerTableModel table = feature == null || feature.tableStateMachine == null ? null : feature.tableStateMachine.table;
			return table == null || table.config == null ? null : table.config.gameType.ToString();
		}
	}
}
