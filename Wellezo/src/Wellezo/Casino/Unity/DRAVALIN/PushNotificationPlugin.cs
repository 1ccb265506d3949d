using Wellezo.Casino.Unity.Notifications;

namespace Wellezo.Casino.Unity.DRAVALIN
{
	/// <summary>
	/// The device's push token for the DAPI setup: the platform wrapper's token, empty when the device has none.
	/// </summary>
	public class PushNotificationPlugin
	{
		private readonly PlatformNotificationWrapper wrapper;

		public PushNotificationPlugin(PlatformNotificationWrapper wrapper)
		{
			this.wrapper = wrapper;
		}

		public string GetToken()
		{
			return wrapper.GetDeviceToken() ?? string.Empty;
		}
	}
}
