/*
 * Platform-neutral data for one local notification; the iOS wrapper copies its alert, fire date,
 * badge, sound, time zone and user info into a Unity iOS LocalNotification when scheduling.
 */
using System;
using System.Collections;

namespace Wellezo.Casino.Unity.Notifications
{
	public class CasinoLocalNotification
	{
		public string alertTitle;

		public string alertBody;

		private DateTime internalFireDate;

		/// <summary>
		/// Reads and writes internalFireDate unchanged, with no time-zone conversion.
		/// </summary>
		public DateTime fireDate
		{
			get
			{
				return this.internalFireDate;
			}
			set
			{
				this.internalFireDate = value;
			}
		}

		public int id;

		public string alertLaunchImage;

		public int applicationIconBadgeNumber;

		public bool hasAction;

		public string soundName;

		public global::Wellezo.Casino.Unity.Notifications.CasinoNotificationWrappers.CasinoNotificationCalendarIdentifier repeatCalendar;

		public global::Wellezo.Casino.Unity.Notifications.CasinoNotificationWrappers.CasinoNotificationCalendarUnit repeatInterval;

		public string timeZone;

		public IDictionary userInfo;
	}
}
