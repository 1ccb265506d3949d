using System;
using System.Collections.Generic;
using Wellezo.Casino.LocalPush;
using Wellezo.Casino.Localization;
using Wellezo.Casino.Unity.Notifications;

namespace Wellezo.Poker.Features.Leagues
{
	/// <summary>
	/// A leagues local notification: its text, fired at its time, under the name that cancels it (the pages' one name,
	/// or each of the feature's kinds).
	/// </summary>
	public class LeaguesNotificationData : CasinoLocalNotification
	{
		public const string NotificationName = "LeaguesLocalNotif";

		public LeaguesNotificationData(string text, TimeSpanEx fireIn)
			: this(NotificationName, text, DateTime.Now.Add(fireIn.span))
		{
		}

		/// <summary>
		/// A leagues notification of the name (the feature's own kinds: end of interval, mid-week, ...), fired at the date.
		/// </summary>
		public LeaguesNotificationData(string notificationName, string text, DateTime fireDate)
		{
			this.alertTitle = LocalizationService.Get(LeaguesFeature.LocalNotifTitleLocKey);
			this.alertBody = text;
			this.fireDate = fireDate;
			this.hasAction = true;
			this.userInfo = new Dictionary<string, object> { { CasinoNotificationManager.NotificationNameKey, notificationName } };
		}
	}
}
