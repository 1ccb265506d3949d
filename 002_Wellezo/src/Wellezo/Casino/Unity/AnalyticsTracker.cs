using Wellezo.Casino.Tracking.ZTrack;

namespace Wellezo.Casino.Unity
{
	/// <summary>
	/// Records what the player does on a page as a ZTrack event (Instance.Action).
	/// </summary>
	public static class AnalyticsTracker
	{
		public enum Action
		{
			Clicked
		}

		public enum Page
		{
			GameTable
		}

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
		}
	}
}
