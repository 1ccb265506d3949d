using System;

namespace Wellezo.Casino.Utility
{
	/// <summary>
	/// Time as the caches stamp their entries.
	/// </summary>
	public static class TimeU
	{
		private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		/// <summary>
		/// The seconds since the Unix epoch, now.
		/// </summary>
		public static double now
		{
			get { return (DateTime.UtcNow - Epoch).TotalSeconds; }
		}
	}
}
