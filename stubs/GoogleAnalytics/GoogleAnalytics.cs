// Stand-in for the Google Analytics plug-in. There is no analytics service here: the stand-in records the
// events the app tracks (category, action, value), so that what would be sent can be read back.
using System.Collections.Generic;

public static class GoogleAnalytics
{
	public static readonly List<KeyValuePair<string, string>> events = new List<KeyValuePair<string, string>>();

	public static void TrackEvent(string category, string action, int value)
	{
		lock (events) events.Add(new KeyValuePair<string, string>(category, action));
	}
}
