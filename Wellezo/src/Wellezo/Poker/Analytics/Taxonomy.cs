namespace Wellezo.Poker.Analytics
{
	// The ZTrack taxonomy the views name their events with, from the broadest name to the narrowest; each is tracked
	// under the lower-case form of its name.

	public enum GTFN
	{
		Social,
	}

	public enum Kingdom
	{
		Live,
	}

	public enum Phylum
	{
		Social,
		FriendList,
		BuddyPopup,
		Table,
	}

	public enum Order
	{
		Engagement,
		Transaction,
	}

	public enum Family
	{
		Player,
	}

	public enum Genus
	{
		Click,
		Close,
		Invite,
		BuddyOnline,
		BuddyJoined,
		BuddyRoomJoined,
		BuddyOnlineTap,
		BuddySpectatingTap,
	}

	public enum IsDeviceError
	{
		Error,
	}

	public enum Count
	{
		_0,
	}

	public static class Key
	{
		public const string VALUE = "value";
	}
}
