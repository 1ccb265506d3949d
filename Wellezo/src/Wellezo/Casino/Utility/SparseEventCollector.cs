using Wellezo.Core.Util;

namespace Wellezo.Casino.Utility
{
	/// <summary>
	/// Collects the named events that mark where the app's network parts have been, as debug lines of their own channel.
	/// </summary>
	public static class SparseEventCollector
	{
		public const string Channel = "SparseEvents";

		public static void CollectEvent(string eventName)
		{
			Log.Debug(Channel, "{0}", eventName);
		}
	}
}
