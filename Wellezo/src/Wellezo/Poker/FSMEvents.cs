/*
 * Collects the string names of table events for the PlayMaker state machines. They cover hand
 * flow, betting, seating, winners and payouts, pots, turns, tips, and a few lobby and progress
 * notices. Only the string value travels, so renaming a constant does no harm, but editing a value
 * changes which event is named. As consts, the values are copied into callers at compile time, so
 * those callers need rebuilding after a change.
 */
namespace Wellezo.Poker
{
	public class FSMEvents
	{
		public const string OnTearDownTable = "PokerOnTearDownTable";

		public const string RefreshTable = "PokerRefreshTable";

		public const string OnNewTable = "PokerOnNewTable";

		public const string OnPlayersReplayed = "PokerOnPlayersReplayed";

		/// <summary>
		/// The value is PokerOnHoleCards, not built from the constant name, so search by the value
		/// when tracing this event.
		/// </summary>
		public const string HoleCardsDealt = "PokerOnHoleCards";

		public const string NewHandDealt = "PokerOnHandDealt";

		public const string OnFold = "PokerOnFold";

		public const string OnJumpFold = "PokerOnJumpFold";

		public const string OnCheck = "PokerOnCheck";

		public const string OnCall = "PokerOnCall";

		public const string OnRaise = "PokerOnRaise";

		/// <summary>
		/// This and the next constant are distinct events. The next one's value has no Poker prefix
		/// and reads UserMustRaiseAllin.
		/// </summary>
		public const string OnRaiseUserMustAllIn = "PokerOnRaiseUserMustAllIn";

		public const string OnRaiseUserRaiseAllIn = "UserMustRaiseAllin";

		public const string OnAllIn = "PokerOnAllIn";

		/// <summary>
		/// The value is PokerOnUserTimerEnded, which differs from the constant name.
		/// </summary>
		public const string OnTimerEnd = "PokerOnUserTimerEnded";

		public const string OnHandEnd = "PokerOnHandEnd";

		public const string PlayerOnCardDealt = "PokerOnCardDealt";

		public const string PlayerSit = "PokerOnPlayerSit";

		public const string PlayerStand = "PokerOnPlayerStand";

		public const string UserStand = "PokerOnUserStand";

		public const string UserSit = "PokerOnUserSit";

		public const string UserSatOut = "PokerOnUserSatOut";

		public const string UserFold = "PokerOnUserFold";

		public const string WinnersShown = "PokerOnWinners";

		public const string DefaultWinnerShown = "PokerOnDefaultWinner";

		public const string BigHandWin = "PokerOnBigHandWin";

		public const string BigChipWin = "PokerOnBigChipWin";

		public const string NormalWin = "PokerOnNormalWin";

		public const string WinnersDataSet = "PokerOnWinnersDataSet";

		public const string ShowAllCards = "PokerOnShowAllCards";

		/// <summary>
		/// This value begins with a lowercase "on" and has no Poker prefix, like TurnChangedToUser,
		/// TurnChangedToOther and DealerSeatChanged. A search for PokerOn misses all of them.
		/// </summary>
		public const string ShowPlayerChicletCards = "onShowPlayerChicletCards";

		public const string LosingHand = "PokerOnLosingHand";

		public const string PlayerWin = "PokerOnPlayerWin";

		public const string OnBlindsPosted = "PokerOnBlindsPosted";

		public const string OnSmallBlindPosted = "PokerOnSmallBlindPosted";

		public const string OnBigBlindPosted = "PokerOnBigBlindPosted";

		public const string OnNewHand = "PokerOnNewHand";

		public const string OnFlop = "PokerOnFlop";

		public const string OnStreet = "PokerOnStreet";

		public const string OnRiver = "PokerOnRiver";

		public const string ClearTable = "PokerOnClearTable";

		/// <summary>
		/// The value keeps an FSM infix and the singular "Pot".
		/// </summary>
		public const string OnPotsCollected = "PokerFSMOnPotCollected";

		/// <summary>
		/// The values of this constant and OnSetSeatNumber have no prefix at all.
		/// </summary>
		public const string OnDisplayCards = "DisplayCards";

		public const string OnSetSeatNumber = "OnSetSeatNumber";

		public const string PlayerChipsUpdated = "PokerOnPlayerChipsUpdated";

		public const string PlayerPointsUpdated = "PokerOnPlayerPointsUpdated";

		public const string PlayerUnderUnreachableProtect = "PokerOnPlayerUnderUnreachableProtect";

		public const string OnLeveledUp = "PokerOnLevelUp";

		/// <summary>
		/// The value is PokerOnMakePot.
		/// </summary>
		public const string PotsUpdated = "PokerOnMakePot";

		public const string TurnChanged = "PokerOnTurnChanged";

		public const string TurnChangedToUser = "onUsersTurn";

		public const string TurnChangedToOther = "onOthersTurn";

		public const string AutomaticUserTurn = "PokerOnAutomaticUserTurn";

		public const string ManualUserTurn = "PokerOnManualUserTurn";

		public const string BetActionTaken = "PokerOnBetActionTaken";

		public const string DealerTipped = "PokerOnDealerTipped";

		public const string TipTooExpenseive = "PokerOnTipTooExpensive";

		public const string DealerSeatChanged = "onDealerSeatChanged";

		/// <summary>
		/// This is the same string as FSMVariableKeys.BoughtGift, so an event and a variable share
		/// this name.
		/// </summary>
		public const string BoughtGift = "BoughtGift";

		public const string PayPot = "PokerOnPayPot";

		public const string FinishPayout = "PokerOnFinishPayout";

		public const string OverBet = "PokerOnOverBet";

		public const string ScriptReady = "PokerOnScriptReady";

		public const string EnableHSM = "PokerOnHSMEnable";

		public const string DisableHSM = "PokerOnHSMDisable";

		/// <summary>
		/// From here on most values drop the Poker prefix. The exceptions are BlindsChange,
		/// TournamentOver, TimeoutWarning and MainPlayerChicletReady.
		/// </summary>
		public const string DailyDripClaim = "DailyDripClaim";

		public const string DailyDripReset = "DailyDripReset";

		public const string ScreenTransition = "ScreenTransition";

		public const string SmartLobbyCardsReady = "SmartLobbyCardsReady";

		public const string BlindsChange = "PokerOnBlindsChange";

		public const string TournamentOver = "PokerOnTournamentOver";

		public const string TimeoutWarning = "PokerOnTimeoutWarning";

		/// <summary>
		/// The value reads XpProgressBarUpdated, so search by that string.
		/// </summary>
		public const string XpPrefressBarUpdated = "XpProgressBarUpdated";

		public const string UserLeaguesRankChanged = "UserLeaguesRankChanged";

		public const string MainPlayerChicletReady = "PokerOnMainPlayerChicletReady";
	}
}
