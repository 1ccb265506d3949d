/*
 * Collects the string names of state machine variables that carry table data: seats, blinds, pots,
 * winners, bets, board and hole cards, rewards and screen positions. As with the event names, only
 * the string values matter, and they are copied into callers at compile time.
 */
namespace Wellezo.Poker
{
	public class FSMVariableKeys
	{
		public const string SeatNumber = "SeatNumber";

		/// <summary>
		/// This value starts with a lowercase letter, like fromSit, toSit and giftId, while the
		/// other values start uppercase. Keep each exactly as written, because the string is what
		/// gets matched.
		/// </summary>
		public const string SeatAnchor = "seatAnchor";

		public const string LeftUserCard = "LeftUserCard";

		/// <summary>
		/// The value is RighUserCard. The string, not the constant name, is what gets looked up.
		/// </summary>
		public const string RightUserCard = "RighUserCard";

		public const string DealtUserSeats = "DealtUserSeats";

		public const string DealtStartSeat = "DealtStartSeat";

		public const string BlindSeat = "BlindSeat";

		public const string SmallBlind = "SmallBlind";

		public const string BigBlind = "BigBlind";

		public const string MinimumBuyIn = "MinimumBuyIn";

		public const string Pots = "Pots";

		/// <summary>
		/// The value is PotTotal, which differs from the constant name.
		/// </summary>
		public const string TotalPotValue = "PotTotal";

		public const string IsPotEmpty = "IsPotEmpty";

		public const string DefaultWinner = "DefaultWinner";

		public const string Winners = "Winners";

		public const string TotalWinners = "TotalWinners";

		public const string WinnersPaidOut = "WinnersPaidOut";

		public const string BetAction = "BetAction";

		public const string MarkTurnSeat = "MarkTurnSeat";

		public const string TurnTimeout = "TurnTimeout";

		public const string TimeElapsed = "TimeElapsed";

		public const string UserSeat = "UserSeat";

		public const string IsUserSeated = "IsUserSeated";

		public const string PlayerWhoActedSeat = "PlayerWhoActedSeat";

		public const string PlayerChips = "PlayerChips";

		public const string LeveledUp = "LeveledUp";

		public const string LevelUpReward = "LevelUpReward";

		public const string CallAmount = "CallAmount";

		public const string RaiseAmount = "RaiseAmount";

		public const string TipAmount = "TipAmount";

		public const string OverBetAmount = "OverBetAmount";

		public const string ForfeitAmount = "ForfeitAmount";

		public const string FlopCard1 = "FlopCard1";

		public const string FlopCard2 = "FlopCard2";

		public const string FlopCard3 = "FlopCard3";

		public const string TurnCard = "TurnCard";

		public const string RiverCard = "RiverCard";

		public const string HoleCard1 = "HoleCard1";

		public const string HoleCard2 = "HoleCard2";

		public const string HoleCardDealSpeed = "HoleCardDealSpeed";

		/// <summary>
		/// The value differs from the constant name.
		/// </summary>
		public const string HideHSM = "HideHandStrengthMeter";

		public const string PlayersLeftInRoom = "PlayersLeftInRoom";

		public const string ChipsWon = "ChipsWon";

		public const string ExperienceEarned = "ExperienceEarned";

		public const string GameType = "GameType";

		public const string ServerType = "ServerType";

		/// <summary>
		/// This is the same string as FSMEvents.BoughtGift.
		/// </summary>
		public const string BoughtGift = "BoughtGift";

		public const string FromSit = "fromSit";

		public const string ToSit = "toSit";

		public const string GiftId = "giftId";

		public const string MissedTurns = "MissedTurns";

		public const string MaxMissedTurns = "MaxMissedTurns";

		public const string SeatPosition = "SeatPosition";

		public const string PotPosition = "PotPosition";

		public const string PayoutTarget = "PayoutTarget";

		/// <summary>
		/// This is the only value here with a Poker prefix.
		/// </summary>
		public const string DealerPosition = "PokerDealerPosition";

		public const string XpBarPosition = "XpBarPosition";
	}
}
