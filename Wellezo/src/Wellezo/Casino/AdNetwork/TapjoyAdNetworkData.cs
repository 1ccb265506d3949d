/*
 * Holds Tapjoy settings for both platforms, read from a CheckableDictionary in the constructor:
 * logging flags, app ids, secret keys, an event name and a streaming flag.
 */
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.AdNetwork
{
	public class TapjoyAdNetworkData
	{
		public bool enableAndroidLogging;

		public bool enableIOSLogging;

		public string androidAppId;

		public string androidSecretKey;

		public string iOSAppId;

		public string iOSSecretKey;

		public string eventName;

		public bool isStreaming;

		public TapjoyAdNetworkData(CheckableDictionary data)
		{
			this.enableAndroidLogging = data.GetCheckedValue("enableAndroidLogging", false);
			this.enableIOSLogging = data.GetCheckedValue("enableIOSLogging", false);
			this.androidAppId = data.GetCheckedValue<string>("androidAppId", null);
			this.androidSecretKey = data.GetCheckedValue<string>("androidSecretKey", null);
			this.iOSAppId = data.GetCheckedValue<string>("iOSAppId", null);
			this.iOSSecretKey = data.GetCheckedValue<string>("iOSSecretKey", null);
			this.eventName = data.GetCheckedValue<string>("eventName", null);
			this.isStreaming = data.GetCheckedValue("isStreaming", false);
		}
	}
}
