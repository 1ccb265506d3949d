using Wellezo.Casino.Tracking.ZTrack;

namespace Wellezo.Casino.Analytics
{
	/// <summary>
	/// The ZTrack tracker as the screens name it: the ZTrack PHP wrapper, whose dispatcher every wrapper shares,
	/// so that any instance tracks to the one set at start.
	/// </summary>
	public class ZTrackTracker : ZTrackPhpWrapper
	{
	}
}
