/*
 * Forms the shared base for the poker table states of a state machine, turning server and client
 * input into static C# events that other code subscribes to. The constructor registers the common
 * commands and subscribes to GAME_CHAT events. It also requests the chat and table-gift features,
 * which answer later through callbacks. Until the chat feature arrives, dealer lines wait in a
 * buffer that is flushed once chat is hooked up. Subclasses map server command names to handlers
 * with AddSupportedCommand. Their handlers call the protected Notify methods, and each of those
 * raises one static event only when something has subscribed to it.
 */
namespace Wellezo.Poker.Table.State
{
	using System.Collections.Generic;
	using State = Wellezo.Casino.StateMachine.State;
	using Feature = Wellezo.Casino.FeatureFramework.Feature;
	using CasinoApp = Wellezo.Casino.CasinoApp;
	using IStateEventHandler = Wellezo.Casino.StateMachine.IStateEventHandler;
	using SmartfoxChat = Wellezo.Casino.Chat.SmartfoxChat;
	using UserUnderUnreachableProtect = Wellezo.Casino.Platform.SmartFox.Packets.Response.UserUnderUnreachableProtect;
	using Winners = Wellezo.Casino.Platform.SmartFox.Packets.Response.Winners;
	using Card = Wellezo.Casino.Platform.Card;
	using PlayerData = Wellezo.Poker.Player.PlayerData;
	using TableGiftFeature = Wellezo.Poker.Features.TableGifts.TableGiftFeature;
	using LocalizationService = Wellezo.Casino.Localization.LocalizationService;

	public abstract partial class TableState : State, IStateEventHandler
	{
		#region public constants
		public const string Channel = "PokerGAL";
		public const int NoSeat = -1;
		#endregion

		#region private constants
		private const string Name = "BaseTableState";

		private const string DealerChatJoinTableKey = "dealerchatV2.jointable";
		private const string DealerChatLeaveTableKey = "dealerchatV2.someoneleft";
		private const int MaxTableSize = 9;
		#endregion

		#region protected members
		/// <summary>
		/// Null until SmartfoxChatLoaded succeeds, and set back to null by OnExit; while it is
		/// null, ShowDealerMessage queues lines in dealerChatBuffer instead of showing them.
		/// </summary>
		protected SmartfoxChat sfxChat;
		/// <summary>
		/// Holds dealer lines produced before chat is available, in arrival order;
		/// FlushDealerChatBuffer shows and clears them.
		/// </summary>
		private List<string> dealerChatBuffer = new List<string>();
		/// <summary>
		/// Assigned only when the gift feature loads successfully; DisplayBoughtGiftInDealerChat
		/// does nothing while this is null.
		/// </summary>
		protected TableGiftFeature tableGiftsFeature;
		/// <summary>
		/// Created on the first AddSupportedCommand call; keys are server command names, values the
		/// handlers that process their packets.
		/// </summary>
		private Dictionary<string, TableStateResponseHandler> supportedCommands;
		#endregion

		/// <summary>
		/// Both feature requests answer through callbacks, so right after construction sfxChat and
		/// tableGiftsFeature may still be null and dealer messages go to the buffer.
		/// </summary>
		public TableState(TableStateMachine machine) : base("Wellezo.Poker.Table.State.TableState", machine)
		{
			this.AddCommonCommands();
			this.AddEventHandler(GameEvent.GAME_CHAT.ToString(), this);
			CasinoApp.Instance.features.Request(SmartfoxChat.Name, this.SmartfoxChatLoaded);
			CasinoApp.Instance.features.Request(TableGiftFeature.Name, this.TableGiftFeatureLoaded);
		}

		#region events
		public delegate void TableInfoReceivedHandler();
		/// <summary>
		/// These events are static, so subscribers hear every TableState instance. OnExit removes
		/// no subscriptions, so they stay in place across state changes.
		/// </summary>
		public static event TableInfoReceivedHandler TableInfoReceived;

		public delegate void SitStructureHandler(PlayerData[] players);
		public static event SitStructureHandler SitStructureReceived;

		public delegate void TableStateHandler(PokerTableData tableData);
		public static event TableStateHandler TableStateReceived;

		public delegate void UserSeatChangedHandler(int seat);
		public static event UserSeatChangedHandler UserSeatChanged;

		public delegate void SitTakenHandler(int seat);
		/// <summary>
		/// A public static delegate field rather than an event, so outside code can assign it
		/// outright, replacing other handlers, or invoke it directly; BuyInError below is the same.
		/// </summary>
		public static SitTakenHandler SitTaken;

		public delegate void BuyInErrorHandler(long amountAvailable);
		public static BuyInErrorHandler BuyInError;

		public delegate void PlayerJoinedHandler(PlayerData player);
		public static event PlayerJoinedHandler PlayerJoinedTable;

		public delegate void PlayerStoodHandler(PlayerData player);
		public static event PlayerStoodHandler PlayerStoodUp;

		public delegate void PlayerChipsUpdateHandler(PlayerData player, long tableStack, long bankroll);
		public static event PlayerChipsUpdateHandler PlayerChipsUpdated;

		public delegate void UserChipsUpdatedHandler(long amount);
		public static event UserChipsUpdatedHandler UserChipsUpdated;

		public delegate void PlayerLevelUpHandler(int level);
		public static event PlayerLevelUpHandler PlayerLevelledUp;
		/// <summary>
		/// Shares the handler type with PlayerLevelledUp; NotifyUserLevelledUp drops its reward
		/// argument and passes only the level.
		/// </summary>
		public static event PlayerLevelUpHandler UserLevelledUp;

		public delegate void BoughtGiftHandler(int fromSit, int toSit, int giftId);
		public static event BoughtGiftHandler BoughtGift;

		public delegate void DealerTippedHandler(PlayerData player, long amount);
		public static event DealerTippedHandler DealerTipped;

		public delegate void ReplayPlayersHandler(int[] playersInHand);
		public static event ReplayPlayersHandler PlayersInHandReplayed;

		public delegate void ReplayHolesHandler(Card first, Card second);
		public static event ReplayHolesHandler HoleCardsReplayed;

		public delegate void ReplayCardsHandler(Card[] flop, Card street, Card river);
		public static event ReplayCardsHandler CardsReplayed;

		public delegate void ReplayPotsHandler(long[] pots, long totalPot);
		public static event ReplayPotsHandler PotsReplayed;

		public delegate void DealerSeatChangedHandler(int seat);
		public static event DealerSeatChangedHandler DealerSeatChanged;

		public delegate void BlindPostedHandler(PlayerData player, long amount, long tableStack);
		public static event BlindPostedHandler BlindPosted;

		public delegate void HoleCardsDealtHandler(Card first, Card second);
		public static event HoleCardsDealtHandler HoleCardsDealt;

		public delegate void NewHandDealtHandler(List<int> seatsInHand, int smallBlindSeatNumber);
		public static event NewHandDealtHandler NewHandDealt;

		public delegate void MarkTurnHandler(PlayerData playerWithAction, float secondsLeftInTurn);
		/// <summary>
		/// The float is computed in NotifyActionSeatUpdated as turn timeout minus time already
		/// elapsed.
		/// </summary>
		public static event MarkTurnHandler PlayerWithActionUpdated;

		public delegate void FoldHandler(PlayerData player);
		public static event FoldHandler PlayerFolded;

		public delegate void CheckHandler(PlayerData player);
		public static event CheckHandler PlayerChecked;

		public delegate void CallHandler(PlayerData player, long amount);
		public static event CallHandler PlayerCalled;

		public delegate void RaiseHandler(PlayerData player, long newCallAmount, long newPlayerStack);
		public static event RaiseHandler PlayerRaised;

		public delegate void OverBetHandler(PlayerData player, long newPlayerStack);
		public static event OverBetHandler PlayerOverBet;

		public delegate void RevealCardsHandler(Dictionary<int, Card[]> cardsBySeat);
		public static event RevealCardsHandler CardsRevealed;

		public delegate void CallOptionHandler(long callAmount);
		public static event CallOptionHandler CallAmountUpdated;

		public delegate void RaiseOptionHandler(long callAmount, long minRaise, long maxRaise);
		public static event RaiseOptionHandler RaiseOptionUpdated;

		public delegate void MakePotHandler(long[] pots, long totalPot);
		public static event MakePotHandler PotsUpdated;

		public delegate void DefaultWinnerHandler(PlayerData player, long newTableStack, HashSet<int> potIdsWon);
		public static event DefaultWinnerHandler PlayerWonByDefault;

		public delegate void UserEnteredRoomHandler(string zid, int chatId);
		public static event UserEnteredRoomHandler UserEnteredRoom;

		public delegate void FlopHandler(Card[] cards);
		public static event FlopHandler FlopDealt;

		public delegate void StreetHandler(Card card);
		public static event StreetHandler StreetDealt;

		public delegate void RiverHandler(Card card);
		public static event RiverHandler RiverDealt;

		public delegate void WinnersHandler(List<PokerWinner> winners);
		public static event WinnersHandler HandWon;

		public delegate void ClearHandler();
		public static event ClearHandler HandCleared;

		public delegate void BlindsChangeHandler(long newSmallBlind, long newBigBlind);
		public static event BlindsChangeHandler BlindsChanged;

		public delegate void TournamentStartedHandler();
		public static event TournamentStartedHandler TournamentStarted;

		public delegate void TournamentOverHandler(int playersLeftInRoom, long chipsWon, long? experienceEarned);
		public static event TournamentOverHandler TournamentOver;

        public delegate void TimeoutWarningHandler(int missedTurns, int maxMissedTurns);
        public static event TimeoutWarningHandler TimeoutWarning;

        public delegate void PlayerUnderUnreachableProtectHandler(PlayerData player, UserUnderUnreachableProtect.Reason reason);
        public static event PlayerUnderUnreachableProtectHandler PlayerUnderUnreachableProtect;

		#endregion

		#region overrides
		/// <summary>
		/// Detaches the server chat listener and drops the feature reference, so later
		/// ShowDealerMessage calls on this instance go to the buffer again.
		/// </summary>
		public override void OnExit()
		{
			if(this.sfxChat != null)
			{
				this.sfxChat.messageReceived -= new SmartfoxChat.MessageReceivedHandler(this.ChatMessageReceivedFromServer);
				this.sfxChat = null;
			}
		}

		/// <summary>
		/// Empty or null names are ignored, but only after the map has been created. With no
		/// handler, the command falls back to HandleCommand. Dictionary.Add throws
		/// ArgumentException if the same command is registered twice on one state.
		/// </summary>
		protected void AddSupportedCommand(string cmd, TableStateResponseHandler handler = null)
		{
			if(this.supportedCommands == null)
			{
				this.supportedCommands = new Dictionary<string, TableStateResponseHandler>();
			}

			if(string.IsNullOrEmpty(cmd))
			{
				return;
			}

			if(handler == null)
			{
				this.supportedCommands.Add(cmd, this.HandleCommand);
				return;
			}

			this.supportedCommands.Add(cmd, handler);
		}

		/// <summary>
		/// Only a GAME_CHAT key whose payload is a string reaches ChatMessageReceivedFromClient;
		/// any other key or payload type is ignored silently.
		/// </summary>
		public void Execute(State requestingState, string eventKey, object eventData)
		{
			if(eventKey == GameEvent.GAME_CHAT.ToString() && eventData is string)
			{
				ChatMessageReceivedFromClient((string)eventData);
			}
		}
		#endregion

		#region protected handlers
		/// <summary>
		/// Removing and then re-adding ChatMessageReceivedFromServer keeps exactly one subscription
		/// however often this runs, because removing a handler that is not attached does nothing.
		/// </summary>
		public void ShowDealerMessage(string chat)
		{
			if(this.sfxChat == null)
			{
				this.dealerChatBuffer.Add(chat);
				return;
			}

			this.sfxChat.messageReceived -= ChatMessageReceivedFromServer;
			this.sfxChat.messageReceived += ChatMessageReceivedFromServer;
			this.sfxChat.ShowDealerMessage(chat);
		}

		/// <summary>
		/// The dealer's line for the key, localized, with the player's name and the amount in its places.
		/// </summary>
		protected void ShowDealerMessage(string key, PlayerData player, long amount)
		{
			// A null player is rendered with an empty name instead of throwing.
			this.ShowDealerMessage(LocalizationService.Get(key, null, player != null ? player.name : string.Empty, amount));
		}

		/// <summary>
		/// Returns early while chat is missing, so buffered messages survive until a later call can
		/// show them; lines appear in the order they were queued.
		/// </summary>
		protected void FlushDealerChatBuffer()
		{
			if(this.sfxChat == null)
			{
				return;
			}

			this.sfxChat.messageReceived -= ChatMessageReceivedFromServer;
			this.sfxChat.messageReceived += ChatMessageReceivedFromServer;
			foreach(string message in this.dealerChatBuffer)
			{
				this.sfxChat.ShowDealerMessage(message);
			}
			this.dealerChatBuffer.Clear();
		}
		#endregion

		#region private handlers
		/// <summary>
		/// On failure sfxChat stays null and dealer lines keep piling up in the buffer. The
		/// callback unregisters itself whether or not loading succeeded.
		/// </summary>
		private void SmartfoxChatLoaded(Feature genericFeature, string name, bool successful)
		{
			if(successful)
			{
				this.sfxChat = (SmartfoxChat)genericFeature;
				this.sfxChat.messageReceived -= this.ChatMessageReceivedFromServer;	// To prevent multiple delegate hookups.
				this.sfxChat.messageReceived += this.ChatMessageReceivedFromServer;
				// Runs after the listener is attached, so replies to the flushed lines are already
				// observed.
				this.FlushDealerChatBuffer();
			}
			CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(name, this.SmartfoxChatLoaded);
		}

		private void TableGiftFeatureLoaded(Feature genericFeature, string name, bool successful)
		{
			if(successful)
			{
				this.tableGiftsFeature = (TableGiftFeature)genericFeature;
			}
			CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(name, this.TableGiftFeatureLoaded);
		}

		/// <summary>
		/// Names are filled only when the user is on exactly one side of the gift. For example,
		/// userSit 3, fromSit 3 and toSit 5 give the user's own name as sender and seat 5's linked
		/// name as receiver. Gifts between two other seats, or from the user to the user, leave
		/// both names empty for HandleGiftMessage.
		/// </summary>
		private void DisplayBoughtGiftInDealerChat(int fromSit, int toSit, int giftId, int userSit)
		{
			if(this.tableGiftsFeature == null)
			{
				return;
			}

			string fromUsername = string.Empty;
			string toUsername = string.Empty;

			if(userSit == fromSit && toSit != userSit)
			{
				toUsername = tableGiftsFeature.Model.GetUsernameWithLink(toSit);
				fromUsername = tableGiftsFeature.Model.Username;
			}
			else if(userSit == toSit && fromSit != userSit)
			{
				fromUsername = tableGiftsFeature.Model.GetUsernameWithLink(fromSit);
				toUsername = tableGiftsFeature.Model.Username;
			}

			this.ShowDealerMessage(tableGiftsFeature.StringTable.HandleGiftMessage(giftId, fromUsername, toUsername));
		}
		#endregion

		#region private state machine event listener methods

		/// <summary>
		/// Each Notify method checks for subscribers before invoking, because raising an event that
		/// has no handlers would throw NullReferenceException.
		/// </summary>
		protected void NotifySitStructure(PlayerData[] players)
		{
			if(TableState.SitStructureReceived != null)
			{
				TableState.SitStructureReceived(players);
			}
		}

		protected void NotifyTableState(PokerTableData tableData)
		{
			if(TableState.TableStateReceived != null)
			{
				TableState.TableStateReceived(tableData);
			}
		}

		protected void NotifyUserSeatChanged(int seat)
		{
			if(TableState.UserSeatChanged != null)
			{
				TableState.UserSeatChanged(seat);
			}
		}

		protected void NotifySitTaken(int seat)
		{
			if(SitTaken != null)
			{
				SitTaken(seat);
			}
		}

		protected void NotifyBuyInError(long amountAvailable)
		{
			if(BuyInError != null)
			{
				BuyInError(amountAvailable);
			}
		}

		protected void NotifyPlayerJoined(PlayerData player)
		{
			if(TableState.PlayerJoinedTable != null)
			{
				TableState.PlayerJoinedTable(player);
			}
		}

		protected void NotifyPlayerStoodUp(PlayerData player)
		{
			if(TableState.PlayerStoodUp != null)
			{
				TableState.PlayerStoodUp(player);
			}
		}

		/// <summary>
		/// Raises no event; it passes the seat straight to the popup helper.
		/// </summary>
		protected void NotifyUserSatOut(int seatNumber)
		{
			this.popupStateHelper.ShowSittingOutPopupsForInPlayBuyIn(seatNumber);
		}

		protected void NotifyDealerTipped(PlayerData player, long amount)
		{
			if(TableState.DealerTipped != null)
			{
				TableState.DealerTipped(player, amount);
			}
		}

		/// <summary>
		/// Overload that sends 0 as the bankroll argument to subscribers.
		/// </summary>
		protected void NotifyPlayerChipsUpdated(PlayerData player, long tableStack)
		{
			if(TableState.PlayerChipsUpdated != null)
			{
				TableState.PlayerChipsUpdated(player, tableStack, 0);
			}
		}

		protected void NotifyPlayerChipsUpdated(PlayerData player, long tableStack, long bankroll)
		{
			if(TableState.PlayerChipsUpdated != null)
			{
				TableState.PlayerChipsUpdated(player, tableStack, bankroll);
			}
		}

		protected void NotifyUserChipsUpdated(long amount)
		{
			if(TableState.UserChipsUpdated != null)
			{
				TableState.UserChipsUpdated(amount);
			}
		}

		protected void NotifyPlayerLevelledUp(int level)
		{
			if(TableState.PlayerLevelledUp != null)
			{
				TableState.PlayerLevelledUp(level);
			}
		}

		/// <summary>
		/// reward is accepted but not forwarded; subscribers receive only the level.
		/// </summary>
		protected void NotifyUserLevelledUp(int level, long reward)
		{
			if(TableState.UserLevelledUp != null)
			{
				TableState.UserLevelledUp(level);
			}
		}

		protected void NotifyBoughtGift(int fromSit, int toSit, int giftId)
		{
			if(TableState.BoughtGift != null)
			{
				TableState.BoughtGift(fromSit, toSit, giftId);
			}
		}

		protected void NotifyPlayerUnderUnreachableProtect(PlayerData player, UserUnderUnreachableProtect.Reason reason)
		{
			if(TableState.PlayerUnderUnreachableProtect != null)
			{
				TableState.PlayerUnderUnreachableProtect(player, reason);
			}
		}

		protected void NotifyUserEnteredRoom(string zid, int chatId)
		{
			// Also skips a null or empty zid, so subscribers never receive one.
			if(TableState.UserEnteredRoom != null && !string.IsNullOrEmpty(zid))
			{
				TableState.UserEnteredRoom(zid, chatId);
			}
		}

		protected void NotifyPlayersReplayed(int[] playersInHand)
		{
			if(TableState.PlayersInHandReplayed != null)
			{
				TableState.PlayersInHandReplayed(playersInHand);
			}
		}

		protected void NotifyHolesReplayed(Card firstHole, Card secondHole)
		{
			if(TableState.HoleCardsReplayed != null)
			{
				TableState.HoleCardsReplayed(firstHole, secondHole);
			}
		}

		protected void NotifyCardsReplayed(Card[] flop, Card street, Card river)
		{
			if(TableState.CardsReplayed != null)
			{
				TableState.CardsReplayed(flop, street, river);
			}
		}

		protected void NotifyPotsReplayed(long[] pots, long totalPot)
		{
			if(TableState.PotsReplayed != null)
			{
				TableState.PotsReplayed(pots, totalPot);
			}
		}

		/// <summary>
		/// Raises DealerSeatChanged with the given seat and nothing else.
		/// </summary>
		protected void NotifyNewHand(int seat)
		{
			if(TableState.DealerSeatChanged != null)
			{
				TableState.DealerSeatChanged(seat);
			}
		}

		protected void NotifyBlindPosted(PlayerData player, long amount, long tableStack)
		{
			if(TableState.BlindPosted != null)
			{
				TableState.BlindPosted(player, amount, tableStack);
			}
		}

		protected void NotifyHoleCardsDealt(Card first, Card second)
		{
			if(TableState.HoleCardsDealt != null)
			{
				TableState.HoleCardsDealt(first, second);
			}
		}

		protected void NotifyNewHandDealt(List<int> seatsInHand, int smallBlindSeatNumber)
		{
			if(TableState.NewHandDealt != null)
			{
				TableState.NewHandDealt(seatsInHand, smallBlindSeatNumber);
			}
		}

		/// <summary>
		/// Subscribers get the seconds remaining: turnTimeout 15 and 4 elapsed give 11. The result
		/// is not clamped, so elapsed time beyond the timeout yields a negative value.
		/// </summary>
		protected void NotifyActionSeatUpdated(PlayerData playerWithAction, float turnTimeout, float timeElapsedForDecision)
		{
			if(TableState.PlayerWithActionUpdated != null)
			{
				TableState.PlayerWithActionUpdated(playerWithAction, turnTimeout - timeElapsedForDecision);
			}
		}

		protected void NotifyFold(PlayerData player)
		{
			if(TableState.PlayerFolded != null)
			{
				TableState.PlayerFolded(player);
			}
		}

		protected void NotifyCheck(PlayerData player)
		{
			if(TableState.PlayerChecked != null)
			{
				TableState.PlayerChecked(player);
			}
		}

		protected void NotifyCall(PlayerData player, long amount)
		{
			if(TableState.PlayerCalled != null)
			{
				TableState.PlayerCalled(player, amount);
			}
		}

		protected void NotifyRaise(PlayerData player, long newCallAmount, long newPlayerStack)
		{
			if(TableState.PlayerRaised != null)
			{
				TableState.PlayerRaised(player, newCallAmount, newPlayerStack);
			}
		}

		/// <summary>
		/// Reuses the raise event, so subscribers see an all-in exactly as they see a raise.
		/// </summary>
		protected void NotifyAllIn(PlayerData player, long newCallAmount, long newPlayerStack)
		{
			this.NotifyRaise(player, newCallAmount, newPlayerStack);
		}

		/// <summary>
		/// overBetAmount is not passed on; subscribers get only the player and the new stack.
		/// </summary>
		protected void NotifyOverBet(PlayerData player, long overBetAmount, long newPlayerStack)
		{
			if(TableState.PlayerOverBet != null)
			{
				TableState.PlayerOverBet(player, newPlayerStack);
			}
		}

		protected void NotifyRevealCards(Dictionary<int, Card[]> cardsBySeat)
		{
			if(TableState.CardsRevealed != null)
			{
				TableState.CardsRevealed(cardsBySeat);
			}
		}

		protected void NotifyCallOption(long callAmount)
		{
			if(TableState.CallAmountUpdated != null)
			{
				TableState.CallAmountUpdated(callAmount);
			}
		}

		protected void NotifyRaiseOption(long callAmount, long min, long max)
		{
			if(TableState.RaiseOptionUpdated != null)
			{
				TableState.RaiseOptionUpdated(callAmount, min, max);
			}
		}

		protected void NotifyMakePot(long[] pots, long totalPot)
		{
			if(TableState.PotsUpdated != null)
			{
				TableState.PotsUpdated(pots, totalPot);
			}
		}

		/// <summary>
		/// Pairs a player with the new table stack; the setters are private, so both values are
		/// fixed once constructed.
		/// </summary>
		public class DefaultWinnerData
		{
			private PlayerData playerDataInternal;
			private long newTableStackInternal;

			public DefaultWinnerData(PlayerData playerData, long newTableStack)
			{
				this.playerData = playerData;
				this.newTableStack = newTableStack;
			}

			public PlayerData playerData
			{
				get { return this.playerDataInternal; }
				private set { this.playerDataInternal = value; }
			}

			public long newTableStack
			{
				get { return this.newTableStackInternal; }
				private set { this.newTableStackInternal = value; }
			}
		}

		protected void NotifyDefaultWin(PlayerData player, long newTableStack, HashSet<int> potIds)
		{
			if(TableState.PlayerWonByDefault != null)
			{
				TableState.PlayerWonByDefault(player, newTableStack, potIds);
			}
		}

		protected void NotifyFlop(Card[] cards)
		{
			if(TableState.FlopDealt != null)
			{
				TableState.FlopDealt(cards);
			}
		}

		protected void NotifyStreet(Card card)
		{
			if(TableState.StreetDealt != null)
			{
				TableState.StreetDealt(card);
			}
		}

		protected void NotifyRiver(Card card)
		{
			if(TableState.RiverDealt != null)
			{
				TableState.RiverDealt(card);
			}
		}

		/// <summary>
		/// Packet winners are wrapped in PokerWinner only when someone is listening. A null list
		/// still raises the event, with an empty list.
		/// </summary>
		protected void NotifyWin(List<Winners.Winner> winners)
		{
			if(TableState.HandWon != null)
			{
				List<PokerWinner> pokerWinners = new List<PokerWinner>();
				if (winners != null)
				{
					foreach (Winners.Winner winner in winners)
					{
						pokerWinners.Add(new PokerWinner(winner));
					}
				}
				TableState.HandWon(pokerWinners);
			}
		}

		protected void NotifyClear()
		{
			if(TableState.HandCleared != null)
			{
				TableState.HandCleared();
			}
		}

		protected void NotifyBlindsChange(long newSmallBlind, long newBigBlind)
		{
			if(TableState.BlindsChanged != null)
			{
				TableState.BlindsChanged(newSmallBlind, newBigBlind);
			}
		}

		protected void NotifyTournamentStarted()
		{
			if(TableState.TournamentStarted != null)
			{
				TableState.TournamentStarted();
			}
		}

		/// <summary>
		/// Both rebuy preferences are reset to 0 before the event is raised, even when no one is
		/// subscribed.
		/// </summary>
		protected void NotifyTournamentOver(int playersLeftInRoom, long chipsWon, long? experienceEarned)
		{
			UnityEngine.PlayerPrefs.SetInt("TOURNAMENT_MTT_REBUY", 0);
			UnityEngine.PlayerPrefs.SetInt("TOURNAMENT_ATTACK_REBUY", 0);

			if(TableState.TournamentOver != null)
			{
				TableState.TournamentOver(playersLeftInRoom, chipsWon, experienceEarned);
			}
		}

		protected void NotifyTimeoutWarning(int missedTurns, int maxMissedTurns)
		{
			if(TableState.TimeoutWarning != null)
			{
				TableState.TimeoutWarning(missedTurns, maxMissedTurns);
			}
		}

		private void TrackIfUserSatViaLiveJoin()
		{
		}
		#endregion
	}
}
