using Wellezo.Casino.Tracking.ZTrack;

namespace Wellezo.Poker.Analytics
{
	/// <summary>
	/// Counts a popup's event in ZTrack's flow: its value, under the popup kingdom and the genus given.
	/// </summary>
	public class FlowClickPopUpLogger
	{
		private readonly int value;
		private readonly string genus;

		public FlowClickPopUpLogger(int value, string genus)
		{
			this.value = value;
			this.genus = genus;
		}

		public void Track()
		{
			ZTrackPhpWrapper.Instance.AppendCounter(StaticEvents.Lobby.Counter.Flow, this.value, "popup", "click", null, null, this.genus);
		}
	}
}
