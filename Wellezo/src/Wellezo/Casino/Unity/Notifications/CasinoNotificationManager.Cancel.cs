using System.Collections.Generic;

namespace Wellezo.Casino.Unity.Notifications
{
	public partial class CasinoNotificationManager
	{
		/// <summary>
		/// The key of a local notification's userInfo that names it.
		/// </summary>
		public const string NotificationNameKey = "name";

		/// <summary>
		/// Cancels the scheduled local notifications of the name; the others stay scheduled.
		/// </summary>
		public void CancelLocalNotification(string notificationName)
		{
			List<CasinoLocalNotification> scheduled = this.platformWrapper.RetrieveLocalNotifications();
			this.platformWrapper.CancelAllScheduledLocalNotifications();
			foreach (CasinoLocalNotification notification in scheduled)
			{
				if (notification.userInfo == null || !notificationName.Equals(notification.userInfo[NotificationNameKey]))
				{
					this.platformWrapper.ScheduleLocalNotification(notification);
				}
			}
		}
	}
}
