using System;
using System.Collections.Generic;
using Wellezo.Casino.LocalPush;
using Wellezo.Casino.Localization;
using Wellezo.Casino.Unity.Notifications;

namespace Wellezo.Poker.Features.Leagues
{
	/// <summary>
	/// The leagues local notification: its text, fired the given time from now, under the one name that cancels it.
	/// </summary>
	public class LeaguesNotificationData : CasinoLocalNotification
	{
		public const string NotificationName = "LeaguesLocalNotif";

		public LeaguesNotificationData(string text, TimeSpanEx fireIn)
		{
			this.alertTitle = LocalizationService.Get(LeaguesFeature.LocalNotifTitleLocKey);
			this.alertBody = text;
			this.fireDate = DateTime.Now.Add(fireIn.span);
			this.hasAction = true;
			this.userInfo = new Dictionary<string, object> { { CasinoNotificationManager.NotificationNameKey, NotificationName } };
		}
	}
}
