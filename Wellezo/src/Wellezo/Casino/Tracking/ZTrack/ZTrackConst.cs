/*
 * Fixed tracking names, one enum for each taxonomy level from counter and kingdom down to genus. A
 * member passed as an object to ZTrackPhpWrapper.AppendCounter becomes its own name through
 * ToString, so renaming a member changes the tracked text.
 */
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Tracking.ZTrack
{
	public class ZTrackConst
	{
		public enum Counter
		{
			flow,
			social
		}

		public enum Kingdom
		{
			friend_list,
			marketing_banner,
			popup_dialog,
			table_invite
		}

		public enum Phylum
		{
			banner,
			holdem,
			invite,
			join
		}

		public enum Class
		{
			buddy_popup,
			friend_invite,
			invite_popup,
			live_join
		}

		public enum Family
		{
			accept,
			auto_close,
			buddy_join,
			button_table,
			close,
			departed,
			fail,
			friend_joined,
			invite_pn,
			join_fail,
			mfs,
			PN_clicked,
			PN_sent,
			received,
			send,
			shown,
			success,
			table_joined,
			timeout
		}

		public enum Genus
		{
			auto_close,
			click,
			invite,
			offline,
			sit,
			table_full,
			view
		}
	}
}
