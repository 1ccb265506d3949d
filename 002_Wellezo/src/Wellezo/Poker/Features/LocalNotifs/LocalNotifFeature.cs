using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Network;
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Features.LocalNotifs
{
	[CasinoFeature(Name)]
	public class LocalNotifFeature : EPRequestFeature
	{
		public const string Name = "LocalNotif";

		public const string LogChannel = "LocalNotif";

		private const string DefaultTitleLocKey = "bucketName.playnow";

		public static bool notificationsEnabled = false;

		private static CheckableDictionary localNotificationsData;

		protected override void Dispose(bool disposing)
		{
		}

		protected override void HandleSuccess(EPResponse response)
		{
		}

		protected override void HandleFailure(EPResponse response)
		{
		}

		private static void ScheduleLocalNotifications()
		{
		}

		private static void ScheduleReceivedNotifications()
		{
		}
	}
}
