namespace Wellezo.Poker.Analytics
{
	/// <summary>
	/// The fixed names the views track their events under (ZTrack counter, kingdom, phylum, class, family and genus),
	/// each the lower-case form of its own name.
	/// </summary>
	public static class StaticEvents
	{
		public static class Lobby
		{
			public static class Counter
			{
				public const string Flow = "flow";
			}

			public static class Kingdom
			{
				public const string Disclaimer = "disclaimer";
				public const string ActionButtons = "action_buttons";
			}

			public static class ClassName
			{
				public const string BankrollHandStrength = "bankroll_hand_strength";
			}

			public static class Genus
			{
				public const string Click = "click";
				public const string View = "view";
				public const string On = "on";
				public const string Off = "off";
				public const string Close = "close";
			}
		}

		public static class Holdem
		{
			public static class ClassName
			{
				public const string Table = "table";
			}
		}

		public static class Shared
		{
			public const string HoldemFamily = "holdem";
		}

		public static class TableBanner
		{
			public const string Room = "room";
		}

		public static class TipTheDealer
		{
			public const string Kingdom = "tip_the_dealer";
		}

		public static class SweepstakesPopup
		{
			public const string Kingdom = "sweepstakes_popup";
		}

		public static class ProfilePopup
		{
			public const string Kingdom = "profile_popup";
		}

		public static class Kingdom
		{
			public const string MarketingBanner = "marketing_banner";
		}

		public static class BankrollProtect
		{
			public const string Name = "bankroll_protect";
			public const string LearnMore = "learn_more";
			public const string Click = "click";
		}
	}
}
