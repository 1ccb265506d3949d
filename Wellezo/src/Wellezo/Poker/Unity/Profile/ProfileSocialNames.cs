/*
 * The names the profile's like and buddy buttons track and compare by: the tracking names of the
 * buttons, the events they hand the event dispatcher, and the uid, zid and buddy list helpers.
 */
using System.Collections.Generic;
using Wellezo.Casino.Auth;
using Wellezo.Casino.FriendManagement;

namespace Wellezo.Poker.Unity.Profile
{
	/// <summary>
	/// The like request's acts and the profile buttons' tracking names.
	/// </summary>
	public static class VisualDesigner
	{
		public const string LIKE_ACT = "like";
		public const string UNLIKE_ACT = "unlike";

		public const string EVENT_BUTTON_CLICKED = "button_clicked";
		public const string EVENT_PROFILE_BUTTON = "profile_button";
		public const string EVENT_LIKE = "like";
		public const string EVENT_UNLIKE = "unlike";
		public const string EVENT_BUDDY = "buddy";
		public const string EVENT_UNBUDDY = "unbuddy";
		public const string EVENT_SOCIAL_COUNT = "social_count";
	}

	/// <summary>
	/// What is kept of the player of this zid is out of date (UserProfile drops its cached profile).
	/// </summary>
	public class DirtyZidCacheEvent
	{
		public readonly object sender;
		public readonly string zid;

		public DirtyZidCacheEvent(object sender, string zid)
		{
			this.sender = sender;
			this.zid = zid;
		}
	}

	/// <summary>
	/// A button tapped, to be tracked under the counter, the button's name, its phylum and its class.
	/// </summary>
	public class SnidForwardButtonTrackingEvent
	{
		public readonly string counter;
		public readonly string button;
		public readonly string phylum;
		public readonly string className;

		public SnidForwardButtonTrackingEvent(string counter, string button, string phylum, string className)
		{
			this.counter = counter;
			this.button = button;
			this.phylum = phylum;
			this.className = className;
		}
	}

	public static class ProfileManager
	{
		public static bool IsOwnProfile(Uid ownUid, Uid profileUid)
		{
			return ownUid != null && profileUid != null && ownUid.value == profileUid.value;
		}
	}

	public static class ZidUtils
	{
		/// <summary>
		/// The zid's number; 0 for one that is not a number.
		/// </summary>
		public static long getLongForZidString(string zid)
		{
			long value;
			return long.TryParse(zid, out value) ? value : 0;
		}

		public static Uid ToUid(this long value)
		{
			return new Uid((uint)value);
		}
	}

	public static class BuddyUtils
	{
		/// <summary>
		/// Whether a buddy of the list has this zid, as text or as its number.
		/// </summary>
		public static bool ListContainsZid(List<FriendContainer> buddies, string zid, long zidNumber)
		{
			return buddies.Exists(buddy => buddy.zid.stringValue == zid || zidNumber != 0 && ZidUtils.getLongForZidString(buddy.zid.stringValue) == zidNumber);
		}
	}
}
