using System;
using System.Collections.Generic;
using Wellezo.Casino.Platform;

namespace Wellezo.Poker.Table {

/// <summary>
/// The half of the model that keeps the table's state as the table events come in.
/// </summary>
public partial class PokerTableModel
{
  private Dictionary<int, Card> cardLookup_;        //The community cards dealt this hand by their index.
  private bool isReplaying_;
  private bool seatsChanged_;
  private List<PokerWinner> playerWinData_;
  private bool isUserUnderUnreachableProtect_;

  /// <summary>
  /// The user's zid, from the table data's zid entry; tells the user's seat from the others.
  /// </summary>
  public string userZid { get; protected set; }

  public Player.PlayerData GetPlayerAtSeat(int seat)
  {
    if(playersBySeat == null || seat < 0 || seat >= playersBySeat.Length)
    {
      return null;
    }
    return playersBySeat[seat];
  }

  /// <summary>
  /// The player whose room chat id this is (the sender id of the table chat); null for none at the table.
  /// </summary>
  public Player.PlayerData GetPlayerByChatId(int chatId)
  {
    string zid;
    Player.PlayerData player;
    return playerZidsByChatId != null && playerZidsByChatId.TryGetValue(chatId, out zid) && playersByZid.TryGetValue(zid, out player) ? player : null;
  }

  private void InitLocalState(Wellezo.Casino.Utility.CheckableDictionary tableInfo)
  {
    config = new TableConfiguration(tableInfo);
    userZid = tableInfo.GetValueOrDefault<string>(Wellezo.Casino.Auth.UserData.ZidKey, string.Empty);
    tableGuid = System.Convert.ToString(tableInfo.GetValueOrDefault<object>(Wellezo.Poker.Smartfox.PokerStateMachine.RoomIdKey, null));
    hostZid = tableInfo.GetValueOrDefault<string>("hostZid", null);
    playersBySeat = new Player.PlayerData[config.numberOfSeats];
    playersByZid = new Dictionary<string, Player.PlayerData>();
    playerZidsByChatId = new Dictionary<int, string>();
    seatsThatHavePostedBigBlind = new List<int>();
    communityCards = new Card[CommunityCardCount];
    holeCardsBySeat = new Dictionary<int, Card[]>();
    seatsDealtInThisHand = new List<int>();
    seatsStillInHand = new List<int>();
    seatsWhoWonLastPot = new int[0];
    cardLookup_ = new Dictionary<int, Card>();
    playerWinData_ = new List<PokerWinner>();
    userSeat = UserNotSeated;
    seatWithAction = NoTableAction;
    dealerSeat = NoTableAction;
    smallBlindSeat = NoTableAction;
    AddListeners();
  }

  public void UpdateFromSmartfox(Wellezo.Casino.Utility.CheckableDictionary tableData)
  {
    config = new TableConfiguration(tableData);
  }

  private void ProcessSitStructure(Player.PlayerData[] players)
  {
    hasAPlayerSat = players.Length > 0;
    lastPlayerSeatedCount = players.Length;
    foreach(Player.PlayerData player in players)
    {
      if(player.zid == userZid)
      {
        ProcessUserSeatChanged(player.seatNumber);
      }
    }
  }

  private void ProccessTableState(PokerTableData tableData)
  {
    // The table state names no one: a player the sit structure named keeps its name.
    foreach(Player.PlayerData player in tableData.players)
    {
      Player.PlayerData known = GetPlayerAtSeat(player.seatNumber);
      if(known != null && known.zid == player.zid)
      {
        player.name = known.name;
      }
    }
    IndexPlayers(tableData.players);
    dealerSeat = tableData.dealerSeatNumber;
    ProcessUserSeatChanged(tableData.userSeatNumber);
    seatWithAction = tableData.seatNumberWithAction;
    seatsStillInHand = tableData.seatsStillInHand;
    isHandInProgress = seatsStillInHand.Count > 0;
    callAmount = tableData.callAmount;
    minimumRaise = tableData.minimumRaiseAmount;
    maximumRaise = tableData.maximumRaiseAmount;
    if(tableData.holeCards != null && userSeat != UserNotSeated)
    {
      holeCardsBySeat[userSeat] = tableData.holeCards;
    }
    communityCards = new Card[CommunityCardCount];
    tableData.communityCards.CopyTo(communityCards);
    activeCommunityCardCount = tableData.communityCards.Count;
    potSize = 0;
    foreach(long pot in tableData.pots)
    {
      potSize += pot;
    }
    if(tableData.unreachableProtectInfo != null)
    {
      isUserUnderUnreachableProtect_ = !tableData.unreachableProtectInfo.handCompleted;
    }
  }

  private void ProcessUserSeatChanged(int seat)
  {
    userSeat = seat < 0 ? UserNotSeated : seat;
    hasUserSeated = userSeat != UserNotSeated;
    if(hasUserSeated)
    {
      userSeatedTime = DateTime.Now;
    }
  }

  private void ProcessPlayerJoined(Player.PlayerData newPlayer)
  {
    if(newPlayer.seatNumber >= 0 && newPlayer.seatNumber < playersBySeat.Length)
    {
      playersBySeat[newPlayer.seatNumber] = newPlayer;
    }
    playersByZid[newPlayer.zid] = newPlayer;
    hasAPlayerSat = true;
  }

  private void ProcessPlayerLeft(Player.PlayerData player)
  {
    if(GetPlayerAtSeat(player.seatNumber) == player)
    {
      playersBySeat[player.seatNumber] = null;
    }
    seatsStillInHand.Remove(player.seatNumber);
  }

  private void ProcessTurnChanged(Player.PlayerData playerWithAction)
  {
    seatWithAction = playerWithAction == null ? NoTableAction : playerWithAction.seatNumber;
    if(seatWithAction == userSeat)
    {
      hasUserActed = false;
    }
  }

  private void ProcessActionChanged(Player.PlayerData player, float secondsLeftInTurn)
  {
    ProcessTurnChanged(player);
  }

  private void ProcessCardsReplayed(Card[] flop, Card street, Card river)
  {
    communityCards = new Card[CommunityCardCount];
    activeCommunityCardCount = ActiveCommunityCardsAtHoleCards;
    if(flop != null)
    {
      ProcessFlop(flop);
    }
    if(street != null)
    {
      ProcessStreet(street);
    }
    if(river != null)
    {
      ProcessRiver(river);
    }
  }

  private void ProcessPlayersReplayed(int[] seats)
  {
    seatsStillInHand = new List<int>(seats);
    seatsDealtInThisHand = new List<int>(seats);
    isHandInProgress = seats.Length > 0;
  }

  private void ProcessHoleCardsDealt(Card first, Card second)
  {
    if(userSeat != UserNotSeated)
    {
      holeCardsBySeat[userSeat] = new Card[] { first, second };
    }
    userWasDealtCards = true;
  }

  private void ProcessHoleCardsReceived(Card first, Card second)
  {
    ProcessHoleCardsDealt(first, second);
  }

  private void ProcessDealerSeatChanged(int seat)
  {
    dealerSeat = seat;
  }

  private void ProcessBlindPosted(Player.PlayerData player, long amount, long tableStack)
  {
    if(player != null && amount >= config.bigBlind && !seatsThatHavePostedBigBlind.Contains(player.seatNumber))
    {
      seatsThatHavePostedBigBlind.Add(player.seatNumber);
    }
  }

  private void ProcessCallOption(long chips)
  {
    callAmount = chips;
  }

  private void ProcessRaiseBounds(long call, long minRaise, long maxRaise)
  {
    callAmount = call;
    minimumRaise = minRaise;
    maximumRaise = maxRaise;
    canBetOrRaise = maxRaise > call;
  }

  private void ProcessPlayerCalled(Player.PlayerData player, long amount)
  {
    UserActed(player, false);
  }

  private void ProcessPlayerChecked(Player.PlayerData player)
  {
    UserActed(player, true);
  }

  private void ProcessRaise(Player.PlayerData player, long newCallAmount, long newPlayerStack)
  {
    UserActed(player, false);
  }

  private void ProcessFold(Player.PlayerData foldedPlayer)
  {
    if(foldedPlayer == null)
    {
      return;
    }
    seatsStillInHand.Remove(foldedPlayer.seatNumber);
    UserActed(foldedPlayer, false);
  }

  private void UserActed(Player.PlayerData player, bool isCheck)
  {
    if(player != null && player.seatNumber == userSeat)
    {
      hasUserActed = true;
      hasUserChecked = isCheck;
    }
  }

  private void ProcessNewHand(List<int> seatsDealt, int smallBlindSeatNumber)
  {
    isHandInProgress = true;
    seatsDealtInThisHand = new List<int>(seatsDealt);
    seatsStillInHand = new List<int>(seatsDealt);
    smallBlindSeat = smallBlindSeatNumber;
    communityCards = new Card[CommunityCardCount];
    cardLookup_.Clear();
    activeCommunityCardCount = ActiveCommunityCardsAtHoleCards;
    holeCardsBySeat.Clear();
    seatsThatHavePostedBigBlind.Clear();
    playerWinData_.Clear();
    potSize = 0;
    userWasDealtCards = false;
    hasUserActed = false;
    hasUserChecked = false;
    seatWithAction = NoTableAction;
  }

  private void ProcessCardsRevealed(Dictionary<int, Card[]> holeCards)
  {
    foreach(KeyValuePair<int, Card[]> cards in holeCards)
    {
      holeCardsBySeat[cards.Key] = cards.Value;
    }
  }

  private void ProcessPotsMade(long[] pots, long totalPot)
  {
    potSize = totalPot;
  }

  private void ProcessFlop(Card[] cards)
  {
    for(int i = 0; i < cards.Length; i++)
    {
      SetCommunityCard(FlopIndex + i, cards[i]);
    }
    activeCommunityCardCount = ActiveCommunityCardsAtFlop;
  }

  private void ProcessStreet(Card card)
  {
    SetCommunityCard(StreetIndex, card);
    activeCommunityCardCount = ActiveCommunityCardsAtStreet;
  }

  private void ProcessRiver(Card card)
  {
    SetCommunityCard(RiverIndex, card);
    activeCommunityCardCount = ActiveCommunityCardsAtRiver;
  }

  private void SetCommunityCard(int index, Card card)
  {
    communityCards[index] = card;
    cardLookup_[index] = card;
  }

  private void ProcessWinners(List<PokerWinner> winners)
  {
    playerWinData_ = winners;
    List<int> seats = new List<int>();
    foreach(PokerWinner winner in winners)
    {
      seats.Add(winner.seatNumber);
    }
    seatsWhoWonLastPot = seats.ToArray();
    isHandInProgress = false;
    seatWithAction = NoTableAction;
  }
}

}
