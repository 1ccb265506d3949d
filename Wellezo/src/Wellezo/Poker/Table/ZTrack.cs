/*
 * Stand-in for the ZTrack analytics tracker the table model reports to: an outside service, not rebuilt here.
 * It records the events tracked for the current table (each once) and logs them.
 */
using System.Collections.Generic;
using Wellezo.Core.Util;

namespace Wellezo.Poker.Table
{
	public class ZTrackEvent
	{
		public const string ACTION_USER_STOOD_UP = "user_stood_up";

		public readonly string action;

		public ZTrackEvent(string action)
		{
			this.action = action;
		}
	}

	public class ZTrack
	{
		private const string LogChannel = "ZTrack";

		private static readonly ZTrack instance = new ZTrack();

		private readonly HashSet<string> trackedThisTable = new HashSet<string>();

		public static ZTrack Instance
		{
			get { return instance; }
		}

		public List<ZTrackEvent> tracked = new List<ZTrackEvent>();

		public void TrackOncePerTableEvent(ZTrackEvent trackEvent)
		{
			if(!this.trackedThisTable.Add(trackEvent.action))
			{
				return;
			}
			this.tracked.Add(trackEvent);
			Log.Debug(LogChannel, "tracked {0}", trackEvent.action);
		}
	}
}
