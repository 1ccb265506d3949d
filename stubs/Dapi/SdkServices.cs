// Stand-in for the DAPI SDK's configuration, clock and diagnostics (not the maker's code), with the members the game
// calls: the app's ids and the server address, the time manager that holds the game's clock and secure time, and
// the process, install and network-map helpers, which keep what they are given (no crash or install service here).
// Members that take the game's own types (its IClock, its user session) take them as object.
using System.Collections.Generic;

namespace Wellezo.Dravalin
{
	public enum ClockType
	{
		CLOCK_LOCAL,
		CLOCK_SECURE,
		CLOCK_NETWORK
	}

	public static class DravalinBlackBox
	{
		public static string AppId { get; private set; }
		public static string SkuId { get; private set; }
		/// <summary>The web back end's address, which the game hands on from its server settings.</summary>
		public static string ServerUrl;

		public static void Configure(string appId, string gameSkuId)
		{
			AppId = appId;
			SkuId = gameSkuId;
		}
	}

	public class UnityTimeAdapter
	{
	}

	public class ManagedSecureTime
	{
		public readonly long serverTime;

		public ManagedSecureTime(string secureTimestamp)
		{
			serverTime = long.Parse(secureTimestamp);
		}
	}

	public class TimeManager
	{
		private static readonly TimeManager instance = new TimeManager();

		public UnityTimeAdapter timeAdapter { get; private set; }
		public object clock { get; private set; }
		public ManagedSecureTime secureTime { get; private set; }

		public static TimeManager getInstance() { return instance; }

		public void setTimeAdapter(UnityTimeAdapter adapter) { timeAdapter = adapter; }

		public void setClock(object clock) { this.clock = clock; }

		public void setSecureTimeManager(ManagedSecureTime secureTime) { this.secureTime = secureTime; }
	}

	public class ProcessManager
	{
		public string uid { get; private set; }
		public string pushId { get; private set; }
		public readonly List<object> crashInfo = new List<object>();

		public void setDebugInfo(string uid, string pushId)
		{
			this.uid = uid;
			this.pushId = pushId;
		}

		public void addCrashInfo(object session) { crashInfo.Add(session); }
	}

	public class WellezoInstalltracker
	{
		public string uid { get; private set; }
		public string pushId { get; private set; }

		public void setInstallInfo(string uid, string pushId)
		{
			this.uid = uid;
			this.pushId = pushId;
		}
	}

	/// <summary>Asks the DAPI for the user's network map; the answer is kept.</summary>
	public class WellezoNetworkmap
	{
		public DapiResponse response { get; private set; }

		public void makeCall()
		{
			DapiClientV2 dapi = DapiClientV2.GetDefaultClient();
			dapi.SendRequest(dapi.CreateRequest("networkmap", "user"), r => response = r);
		}
	}
}
