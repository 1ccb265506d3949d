using System;

namespace Wellezo.Casino.LocalPush
{
	/// <summary>
	/// A span of time before a local notification fires.
	/// </summary>
	public class TimeSpanEx
	{
		public readonly TimeSpan span;

		private TimeSpanEx(TimeSpan span)
		{
			this.span = span;
		}

		public static TimeSpanEx CreateFromSeconds(double seconds)
		{
			return new TimeSpanEx(TimeSpan.FromSeconds(seconds));
		}
	}
}
