using System.Collections.Generic;
using Wellezo.Framework.ZTrack.Runtime;
using Wellezo.Framework.ZTrack.Runtime.Payloads;

namespace Wellezo.Poker.Analytics
{
	public static partial class Zybit
	{
		/// <summary>The table gift popup's events: a gift sent.</summary>
		public static class TableGifts
		{
			public const string SendGiftICode = "send_gift";
			public const string UserInitiatedICode = "user_initiated";

			public static ZTrackEvent SendGift()
			{
				return new ZTrackEvent(StaticEvents.Lobby.Counter.Flow, "table_gifts", StaticEvents.Shared.HoldemFamily, "send_gift", null, StaticEvents.Lobby.Genus.Click);
			}
		}

		/// <summary>The table gift popup's tabs (popular, all): one clicked.</summary>
		public static class TableGiftsHeaders
		{
			public const string CategoryICode = "category";

			public static ZTrackEvent ClickHeader()
			{
				return new ZTrackEvent(StaticEvents.Lobby.Counter.Flow, "table_gifts", StaticEvents.Shared.HoldemFamily, "header", null, StaticEvents.Lobby.Genus.Click);
			}
		}
	}

	/// <summary>The shout-out shop's prices (premium item, chips, XP) sent along with a gift.</summary>
	public class GiftSentPartialPayload : ZTrackCustomData
	{
		public GiftSentPartialPayload(string premiumItemPrice, string premiumItemCost, string chipsPrice, string chipsCost, string xpPrice, string xpCost)
			: base(new Dictionary<string, string>
			{
				{ "premium_item_price", premiumItemPrice }, { "premium_item_cost", premiumItemCost }, { "chips_price", chipsPrice },
				{ "chips_cost", chipsCost }, { "xp_price", xpPrice }, { "xp_cost", xpCost }
			})
		{
		}
	}

	/// <summary>A click of one of the gift popup's tabs, by its name.</summary>
	public class TableGiftingUILogger
	{
		private readonly string headerName;
		private readonly ZTrackBehaviouralLogging genusBase;

		public TableGiftingUILogger(string headerName, ZTrackBehaviouralLogging genusBase)
		{
			this.headerName = headerName;
			this.genusBase = genusBase;
		}

		public void Track()
		{
			this.genusBase.Payload(new ZTrackCustomData(new Dictionary<string, string> { { "header", this.headerName } })).Track();
		}
	}

	/// <summary>The user sending gifts from the popup, with the number of receivers.</summary>
	public class TableGiftingUserInitiatedActionLogger
	{
		private int recipientCount;

		public TableGiftingUserInitiatedActionLogger SetRecipientCount(int recipientCount)
		{
			this.recipientCount = recipientCount;
			return this;
		}

		public void Track()
		{
			Zybit.TableGifts.SendGift().Tracking(new ZTrackBehaviouralICodes(Zybit.TableGifts.UserInitiatedICode, null))
				.Payload(new ZTrackCustomData(new Dictionary<string, string> { { "recipients", this.recipientCount.ToString() } })).Track();
		}
	}
}
