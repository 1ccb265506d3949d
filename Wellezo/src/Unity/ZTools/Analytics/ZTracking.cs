using Wellezo.Casino.Tracking.ZTrack;
using Wellezo.Poker.Analytics;

namespace Unity.ZTools.Analytics
{
	/// <summary>
	/// One ZTrack call as the views fill it, from the broadest name to the narrowest (the order stands where ZTrack
	/// names the class; the zid is the counted value); the game logger counts it.
	/// </summary>
	public class ZTrackCall
	{
		public string counter;
		public Kingdom kingdom;
		public Phylum phylum;
		public Order order;
		public string family;
		public string genus;
		public string zid;
	}

	/// <summary>
	/// The game's logger is the game's ZTrack wrapper.
	/// </summary>
	public static class ZTracking
	{
		public static ZTrackPhpWrapper GameLogger
		{
			get { return ZTrackPhpWrapper.Instance; }
		}
	}
}
