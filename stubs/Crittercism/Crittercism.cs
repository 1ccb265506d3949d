// Stand-in for the Crittercism native crash-reporting SDK (its iOS plug-in). There is no crash service here:
// the stand-in records what the app gives it, so that what would be reported can be read back.
using System.Collections.Generic;

public static class Crittercism
{
	public static bool initialized { get; private set; }
	public static bool optedOut { get; private set; }
	public static string username { get; private set; }
	public static readonly Dictionary<string, string> values = new Dictionary<string, string>();
	public static readonly List<string> breadcrumbs = new List<string>();
	public static readonly List<string> filters = new List<string>();

	public static void Init()
	{
		initialized = true;
	}

	public static void SetOptOutStatus(bool optOut)
	{
		optedOut = optOut;
	}

	public static void SetUsername(string name)
	{
		username = name;
	}

	public static void SetValue(string key, string value)
	{
		values[key] = value;
	}

	public static void LeaveBreadcrumb(string breadcrumb)
	{
		breadcrumbs.Add(breadcrumb);
	}

	public static void AddFilter(string urlPattern)
	{
		filters.Add(urlPattern);
	}
}
