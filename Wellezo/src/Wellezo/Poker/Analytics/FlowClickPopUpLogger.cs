using Wellezo.Casino.Tracking.ZTrack;

namespace Wellezo.Poker.Analytics
{
	/// <summary>
	/// Counts a popup's event in ZTrack's flow: its value, under the popup kingdom and the genus given.
	/// </summary>
	public class FlowClickPopUpLogger
	{
		private readonly int value;
		private readonly string family;
		private readonly string genus;

		public FlowClickPopUpLogger(int value, string genus)
		{
			this.value = value;
			this.genus = genus;
		}

		/// <summary>
		/// The event with an amount that goes along with it (as its family).
		/// </summary>
		public FlowClickPopUpLogger(int value, string family, string genus) : this(value, genus)
		{
			this.family = family;
		}

		public void Track()
		{
			ZTrackPhpWrapper.Instance.AppendCounter(StaticEvents.Lobby.Counter.Flow, this.value, "popup", "click", null, this.family, this.genus);
		}
	}
}
