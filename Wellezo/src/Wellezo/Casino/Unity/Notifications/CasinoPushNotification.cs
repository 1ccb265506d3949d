/*
 * Plain data for one push notification; the iOS wrapper's startup check passes each retrieved one
 * to HandleRemoteNotification.
 */
using System.Collections;

namespace Wellezo.Casino.Unity.Notifications
{
	public class CasinoPushNotification
	{
		public const int DefaultPushNotificationId = -1;

		public int id;

		public string type;

		public string alertTitle;

		public string alertBody;

		public bool hasAction;

		public string soundName;

		public string sendKey;

		public int applicationIconBadgeNumber;

		public IDictionary userInfo;
	}
}
