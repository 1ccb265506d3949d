namespace Wellezo.Poker.Table.State
{
	using System.Collections.Generic;
	using ISmartFoxPacket = Wellezo.Casino.Platform.SmartFox.ISmartFoxPacket;
	using ISmartFoxRequestPacket = Wellezo.Casino.Platform.SmartFox.ISmartFoxRequestPacket;
	using SmartfoxConnectionManager = Wellezo.Casino.Smartfox.SmartfoxConnectionManager;
	using Response = Wellezo.Casino.Platform.SmartFox.Packets.Response;
	using PlayerData = Wellezo.Poker.Player.PlayerData;
	using ChatMessage = Wellezo.Casino.Chat.ChatMessage;
	using MessageReceivedEventArgs = Wellezo.Casino.Chat.MessageReceivedEventArgs;
	using Log = Wellezo.Core.Util.Log;
	using PokerUser = Wellezo.Poker.Auth.PokerUser;
	using PokerUserData = Wellezo.Poker.Auth.PokerUserData;
	using EventDispatcher = Wellezo.Casino.Unity.EventDispatcher;
	using EventId = Wellezo.Casino.Unity.EventId;

	/// <summary>
	/// The half of the table states that takes the server's responses: each state registers the commands it
	/// answers with AddSupportedCommand; the ones registered without a handler, which every table state answers
	/// (players joining and leaving, chip updates, a tip to the dealer, the dealer of a new hand, a time-out warning, a gift bought at the table, the user's level-up, a tournament's start and end), go to HandleCommand.
	/// </summary>
	public abstract partial class TableState
	{
		protected PopupStateHelper popupStateHelper = new PopupStateHelper();

		protected TableStateMachine tableMachine
		{
			get { return (TableStateMachine)this.parentStateMachine; }
		}

		protected PokerTableModel model
		{
			get { return this.tableMachine.table; }
		}

		/// <summary>
		/// Hands a response to the handler this state registered for its command; false when it has none.
		/// </summary>
		public bool HandleResponse(string command, ISmartFoxPacket packet)
		{
			TableStateResponseHandler handler;
			if(this.supportedCommands == null || !this.supportedCommands.TryGetValue(command, out handler))
			{
				return false;
			}
			return handler(command, packet);
		}

		protected virtual bool HandleCommand(string command, ISmartFoxPacket packet)
		{
			switch(command)
			{
				case Response.SitJoined.Command:
					PlayerData player = new PlayerData((Response.SitJoined)packet);
					this.NotifyPlayerJoined(player);
					this.NotifyUserEnteredRoom(player.zid, player.chatId);
					if(player.zid == this.model.userZid)
					{
						this.NotifyUserSeatChanged(player.seatNumber);
					}
					return true;
				case Response.TurnChanged.Command:
					this.NotifyNewHand(((Response.TurnChanged)packet).dealerPlayerSeatNumber);
					return true;
				case Response.TimeoutWarning.Command:
					this.NotifyTimeoutWarning(((Response.TimeoutWarning)packet).missedTurns, ((Response.TimeoutWarning)packet).maxMissedTurns);
					return true;
				case Response.BoughtGift.Command:
					Response.BoughtGift gift = (Response.BoughtGift)packet;
					this.NotifyBoughtGift(gift.fromSit, gift.toSit, gift.giftId);
					this.DisplayBoughtGiftInDealerChat(gift.fromSit, gift.toSit, gift.giftId, this.model.userSeat);
					return true;
				case Response.UserLevelledUp.Command:
					Response.UserLevelledUp levelledUp = (Response.UserLevelledUp)packet;
					if(PokerUser.userData != null)
					{
						PokerUser.userData.SetUnsignedIntProperty(PokerUserData.LevelKey, (uint)levelledUp.level);
					}
					this.NotifyUserLevelledUp(levelledUp.level, levelledUp.reward);
					return true;
				case Response.TipTheDealer.Command:
					Response.TipTheDealer tip = (Response.TipTheDealer)packet;
					PlayerData tipper = this.PlayerAt(tip.seatNumber);
					if(tipper != null)
					{
						this.NotifyPlayerChipsUpdated(tipper, tip.fromChips);
					}
					Service.Get<EventDispatcher>().DispatchEvent(EventId.FirstTimeDealerTipsAwardedEvent, tip.amount);
					this.NotifyDealerTipped(tipper, tip.amount);
					return true;
				case Response.SitTaken.Command:
					this.NotifySitTaken(((Response.SitTaken)packet).seatNumber);
					return true;
				case Response.BuyInError.Command:
					this.NotifyBuyInError(((Response.BuyInError)packet).availableAmount);
					return true;
				case Response.UserLost.Command:
					PlayerData leaving = this.model.GetPlayerAtSeat(((Response.UserLost)packet).seatNumber);
					if(leaving != null)
					{
						this.NotifyPlayerStoodUp(leaving);
						if(leaving.seatNumber == this.model.userSeat)
						{
							this.NotifyUserSeatChanged(NoSeat);
						}
						leaving.Dispose();
					}
					return true;
				case Response.InitiateTournament.Command:
					if(((Response.InitiateTournament)packet).hasTournamentStarted)
					{
						this.NotifyTournamentStarted();
					}
					return true;
				case Response.TournamentOver.Command:
					Response.TournamentOver over = (Response.TournamentOver)packet;
					this.NotifyTournamentOver(over.playersLeftInRoom, over.chipsWon, over.experienceEarned);
					return true;
				case Response.UpdateChips.Command:
					foreach(Response.UpdateChips.PlayerChipUpdate update in ((Response.UpdateChips)packet).PlayerChipUpdates)
					{
						PlayerData updated = this.model.GetPlayerAtSeat(update.seatNumber);
						if(updated != null)
						{
							this.NotifyPlayerChipsUpdated(updated, update.chipCount);
							if(update.seatNumber == this.model.userSeat)
							{
								this.NotifyUserChipsUpdated(update.chipCount);
							}
						}
					}
					return true;
			}
			return false;
		}

		/// <summary>
		/// The commands every table state answers through HandleCommand.
		/// </summary>
		protected void AddCommonCommands()
		{
			this.AddSupportedCommand(Response.SitJoined.Command);
			this.AddSupportedCommand(Response.SitTaken.Command);
			this.AddSupportedCommand(Response.BuyInError.Command);
			this.AddSupportedCommand(Response.UserLost.Command);
			this.AddSupportedCommand(Response.UpdateChips.Command);
			this.AddSupportedCommand(Response.TurnChanged.Command);
			this.AddSupportedCommand(Response.TimeoutWarning.Command);
			this.AddSupportedCommand(Response.BoughtGift.Command);
			this.AddSupportedCommand(Response.TipTheDealer.Command);
			this.AddSupportedCommand(Response.UserLevelledUp.Command);
			this.AddSupportedCommand(Response.InitiateTournament.Command);
			this.AddSupportedCommand(Response.TournamentOver.Command);
		}

		/// <summary>
		/// A chat line the user typed at the table goes out through the table chat.
		/// </summary>
		private void ChatMessageReceivedFromClient(string message)
		{
			if(this.sfxChat != null)
			{
				this.sfxChat.SendMessage(new ChatMessage(message));
			}
		}

		private void ChatMessageReceivedFromServer(MessageReceivedEventArgs eventArgs)
		{
			Log.Debug(Channel, "chat {0}: {1}", eventArgs.messageType, eventArgs.message);
		}

		protected PlayerData PlayerAt(int seat)
		{
			return this.model.GetPlayerAtSeat(seat);
		}

		protected static void Send(ISmartFoxRequestPacket request)
		{
			if(SmartfoxConnectionManager.Instance.activeSession != null)
			{
				SmartfoxConnectionManager.Instance.activeSession.SendMessage(request);
			}
		}

		/// <summary>
		/// Moves the table to the next state, which may answer the response that moved it.
		/// </summary>
		protected void MoveTo(TableState next, string command = null, ISmartFoxPacket packet = null)
		{
			this.tableMachine.RequestState(next);
			if(command != null)
			{
				next.HandleResponse(command, packet);
			}
		}
	}
}
