namespace Wellezo.Poker.Features.Notifications
{
	/// <summary>
	/// The player's notification preferences: a banner when a buddy becomes active (sits down), on unless turned off.
	/// </summary>
	public static class NotificationsConstants
	{
		public const string BuddyActivePreferenceName = "buddyActive";
		public const bool BuddyActivePrefDefaultValue = true;
	}
}
