using Wellezo.Casino.Tracking.ZTrack;

namespace Wellezo.Casino.Analytics
{
	/// <summary>
	/// The ZTrack tracker as the screens name it: the ZTrack PHP wrapper, whose dispatcher every wrapper shares,
	/// so that any instance tracks to the one set at start.
	/// </summary>
	public class ZTrackTracker : ZTrackPhpWrapper
	{
		/// <summary>
		/// Counts one event with its milestone (the views' form: the milestone before the genus).
		/// </summary>
		public void TrackEvent(string counter, string kingdom, string phylum, string className, string family, string milestone, string genus)
		{
			this.AppendCounterSample(counter, string.Empty, kingdom, phylum, className, family, genus, milestone);
		}
	}
}
