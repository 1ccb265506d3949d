using System;
using System.Collections.Generic;
using Wellezo.Casino.Platform;

namespace Wellezo.Poker.Table {


public partial class PokerTableModel : IDisposable
{
  //These are pretty specific defines. They just happen to all be the names of the stages currently.
  //The name 'Play' was left off of flop because I didn't want this to be confused with playing a hand in general.
  public enum CardState 
  {
    None = 0,
    Flop = 3,
    Street = 4,
    River = 5,
  }

  public enum TournamentState
  {
    NoTournament = 0,
    Waiting,                //A tournament is pending and users can register
    Started,                //The tournament has started and users cannot register
    Over
  };

  public const int CommunityCardCount = 5;
  public const int FlopIndex = 0;
  public const int StreetIndex = CommunityCardCount - 2;
  public const int RiverIndex = CommunityCardCount - 1;
  public const int UserNotSeated = -1;
  public const int NoTableAction = -1;    //Indicates no player has an action at the table - at the start of a hand for example.
  public const float TipDealerRatio = 1f; //Should this be a part of the table configuration based on limit games / no-limit games?
  
  //how many community cards are visible after preflop betting?
  private const int ActiveCommunityCardsAtHoleCards = 0;
  //how many community cards are visible after flop betting?
  private const int ActiveCommunityCardsAtFlop = 3;
  //how many community cards are visible after street betting?
  private const int ActiveCommunityCardsAtStreet = 4;
  //how many community cards are visible after river betting?
  private const int ActiveCommunityCardsAtRiver = 5;

  private const int DelayBetweenWinnersMilliseconds = 3000;

  //NOTE: Most of these properties could use a logic overhaul/cleanup. 
  protected Player.PlayerData[] playersBySeat;                              //Accessed by seat index
  protected Dictionary<string, Player.PlayerData> playersByZid;             //Accessed by zid, used for quick player lookups

  /// <summary>
  /// The seated players by zid.
  /// </summary>
  public Dictionary<string, Player.PlayerData> zidPlayerDataDict {
    get { return playersByZid; }
  }
  protected Dictionary<int, string> playerZidsByChatId;                     //Accessed by room associated chat id
  protected bool hasAPlayerSat;                   //At the start of the round are any players seated?
  protected int lastPlayerSeatedCount;            //I think this might be legacy and no longer used anywhere by the normal code.
  protected List<int> seatsThatHavePostedBigBlind; //The seats that purposing to post the big blind this hand.
  protected Card[] communityCards;

  public PokerTableModel(Wellezo.Casino.Utility.CheckableDictionary tableInfo)
  {
    InitLocalState(tableInfo);
  }
  
  public TableConfiguration config { get; protected set; }
  public int seatWithAction { get; protected set; }
  public int dealerSeat { get; protected set; }
  public long potSize { get; protected set; }
  public bool canBetOrRaise { get; protected set; }
  public long minimumRaise { get; protected set; }
  public long maximumRaise { get; protected set; }
  public long callAmount { get; protected set; }
  public Dictionary<int, Card[]> holeCardsBySeat { get; protected set; }
  public int userSeat { get; protected set; }
  public bool hasUserActed { get; protected set; }
  public bool hasUserChecked { get; protected set; }
  public bool hasUserSeated { get; protected set; }
  public DateTime userSeatedTime { set; protected get; }
  public bool userWasDealtCards { get; protected set; }
  public bool isHandInProgress { get; protected set; }
  public List<int> seatsDealtInThisHand { get; protected set; }
  public int smallBlindSeat { get; protected set; }
  public List<int> seatsStillInHand { get; protected set; }
  public int[] seatsWhoWonLastPot { get; protected set; }
  public PokerTableModel.TournamentState tournamentState { get; protected set; }
  public int placeInTournament { get; protected set; }
  public int activeCommunityCardCount { get; protected set; }

  public bool isUserUnderUnreachableProtect {
    set { isUserUnderUnreachableProtect_ = value; }
  }

  public bool isTableInfoReceived { get; protected set; }

  //Dispose Method to make sure we clean up everything
  public void Dispose()
  {
    RemoveListeners();
    cardLookup_.Clear ();
    config = null;
  }

  #region Adding and removing listeners
  private void AddListeners()
  {
    //We shouldn't process these events while we're replaying.
    if (isReplaying_) return;

    State.TableState.SitStructureReceived += OnSitStructure;

    //1 - Sets local ALL State information
    State.TableState.TableStateReceived += OnTableState;
    State.TableState.TableInfoReceived += OnTableInfoReceived;

    //2 - Sets local ALL State information (to clear out UI obviously)

    //3 - Sets local ALL State information on player CHANGES - but doesn't reset board or players card data.  Could be replay.
    State.TableState.UserSeatChanged += OnUserSeatChanged;
    State.TableState.UserEnteredRoom += OnUserEnteredRoom;

    State.TableState.PlayerJoinedTable += OnPlayerJoined;
    State.TableState.PlayerStoodUp += OnPlayerLeft;

    State.TableState.CallAmountUpdated += OnCallOption;

    State.TableState.PlayerWithActionUpdated += OnActionChanged;
    State.TableState.PlayerCalled += OnPlayerCalled;
    State.TableState.PlayerChecked += OnPlayerChecked;
    State.TableState.PlayerRaised += OnRaise;
    State.TableState.PlayerFolded += OnFold;
    State.TableState.RaiseOptionUpdated += OnRaiseBounds;
    State.TableState.HoleCardsDealt += OnHoleCards;
    State.TableState.BlindPosted += OnBlindPosted;

    State.TableState.CardsReplayed += OnCardsReplayed;
    State.TableState.PlayersInHandReplayed += OnPlayersReplayed;
    State.TableState.NewHandDealt += NewHandDealt;
    State.TableState.DealerSeatChanged += OnDealerSeatChanged;
    State.TableState.CardsRevealed += HoleCardsRevealed;

    State.TableState.PotsUpdated += OnPotsMade;
    State.TableState.FlopDealt += OnFlop;
    State.TableState.StreetDealt += OnStreet;
    State.TableState.RiverDealt += OnRiver;
    State.TableState.HandWon += OnWinners;

    State.TableState.HoleCardsReplayed += OnHoleCardsReplayed;

    //Poker table communication events below:


    //Handle Tournament stuff as well.
    State.TableState.TournamentOver += OnTournamentOver;

    State.TableState.PlayerWonByDefault += OnDefaultWin;
  }

  private void RemoveListeners()
  {
    State.TableState.SitStructureReceived -= OnSitStructure;

    State.TableState.TableStateReceived -= OnTableState;
    State.TableState.TableInfoReceived -= OnTableInfoReceived;

    State.TableState.UserSeatChanged -= OnUserSeatChanged;
    State.TableState.UserEnteredRoom -= OnUserEnteredRoom;

    State.TableState.PlayerJoinedTable -= OnPlayerJoined;
    State.TableState.PlayerStoodUp -= OnPlayerLeft;

    State.TableState.CallAmountUpdated -= OnCallOption;
    State.TableState.PlayerWithActionUpdated -= OnActionChanged;

    State.TableState.PlayerCalled -= OnPlayerCalled;
    State.TableState.PlayerChecked -= OnPlayerChecked;
    State.TableState.PlayerRaised -= OnRaise;
    State.TableState.PlayerFolded -= OnFold;
    State.TableState.RaiseOptionUpdated -= OnRaiseBounds;

    State.TableState.CardsReplayed -= OnCardsReplayed;
    State.TableState.PlayersInHandReplayed -= OnPlayersReplayed;
    State.TableState.HoleCardsDealt -= OnHoleCards;
    State.TableState.NewHandDealt -= NewHandDealt;
    State.TableState.BlindPosted -= OnBlindPosted;
    State.TableState.DealerSeatChanged -= OnDealerSeatChanged;
    State.TableState.CardsRevealed -= HoleCardsRevealed;

    State.TableState.PotsUpdated -= OnPotsMade;
    State.TableState.FlopDealt -= OnFlop;
    State.TableState.StreetDealt -= OnStreet;
    State.TableState.RiverDealt -= OnRiver;
    State.TableState.HandWon -= OnWinners;

    State.TableState.HoleCardsReplayed -= OnHoleCardsReplayed;

    State.TableState.TournamentOver -= OnTournamentOver;
    State.TableState.PlayerWonByDefault -= OnDefaultWin;

  }
  #endregion
  
  #region Overview About Events
  //NOTE: There's a lot of confusion in these events based off of whether the user is being replayed or not.
  //The biggest problem is that at the start of a hand, we start receiving events which can't perform their
  //Normal actions because our data structures haven't been updated with data. These events should always
  //process them before any replay data is processed.
  #endregion

  #region Table Setup
  //Process sit structure first because in a replay we could miss important data when we fast forward through the hand.
  private void OnSitStructure(Player.PlayerData[] players)
  {
    IndexPlayers(players);
    seatsChanged_ = true;

    ProcessSitStructure(players);
  }

  public void OnTableState(PokerTableData tableData) {
    ProccessTableState(tableData);
  }

  public void OnTableInfoReceived() {
    isTableInfoReceived = true;
  }

  private void IndexPlayers(Player.PlayerData[] players)
  {
    if(players == null)
    {
      return;
    }

    playersBySeat = new Player.PlayerData[config.numberOfSeats];

    for(int i = 0; i < players.Length; i++)
    {
      Player.PlayerData player = players[i];

      if(player != null && player.seatNumber >= 0 && player.seatNumber < config.numberOfSeats)
      {
        playersBySeat[player.seatNumber] = player;

        if(playersByZid != null)
        {
          playersByZid[player.zid] = player;
        }
      }
    }
  }

  private void OnUserSeatChanged(int seat)
  {
    ProcessUserSeatChanged(seat);
  }

  private void OnUserEnteredRoom(string zid, int chatId)
  {
    playerZidsByChatId[chatId] = zid;
  }

  private void OnPlayerJoined(Player.PlayerData newPlayer)
  {
    if(newPlayer == null)
    {
      return;
    }

    seatsChanged_ = true;
    playerZidsByChatId[newPlayer.chatId] = newPlayer.zid;

    ProcessPlayerJoined(newPlayer);
  }

  private void OnPlayerLeft(Player.PlayerData player)
  {
    if(player == null)
    {
      return;
    }

    seatsChanged_ = true;
    playersByZid.Remove(player.zid);

    ProcessPlayerLeft(player);

    if(player.zid == userZid)
    {
      //It's possible we should notify the game about this.
      PlayerStandUpZtrack();
    }
  }

  private void PlayerStandUpZtrack()
  {
    ZTrack.Instance.TrackOncePerTableEvent(new ZTrackEvent(ZTrackEvent.ACTION_USER_STOOD_UP));
  }
  #endregion

  #region Player Actions
  //This handles the concept of "its my turn now" publically.
  private void OnTurnChanged(Player.PlayerData playerWithAction)
  {
    ProcessTurnChanged(playerWithAction);
  }

  //This handles the replayed cards if the user has them and is replaying the table. Potentially a bug.
  private void OnCardsReplayed(Casino.Platform.Card[] flop, Casino.Platform.Card street, Casino.Platform.Card river)
  {
    ProcessCardsReplayed(flop, street, river);
  }

  private void OnPlayersReplayed(int[] seats)
  {
    ProcessPlayersReplayed(seats);
  }
  #endregion

  #region Base Game Data Events

  //When the user gets holecards.
  private void OnHoleCardsReplayed(Casino.Platform.Card first, Casino.Platform.Card second)
  {
    ProcessHoleCardsDealt(first, second);
  }

  private void OnDealerSeatChanged(int seat)
  {
    ProcessDealerSeatChanged(seat);
  }

  private void OnBlindPosted(Player.PlayerData player, long amount, long tableStack)
  {
    ProcessBlindPosted(player, amount, tableStack);
  }

  #endregion

  #region Handling Real Action Events

  private void OnActionChanged(Player.PlayerData player, float secondsLeftInTurn)
  {
    ProcessActionChanged(player, secondsLeftInTurn);
  }

  private void OnCallOption(long chips)
  {
    ProcessCallOption(chips);
  }

  private void OnPlayerCalled(Player.PlayerData player, long amount)
  {
    ProcessPlayerCalled(player, amount);
  }

  private void OnPlayerChecked(Player.PlayerData player)
  {
    ProcessPlayerChecked(player);
  }

  private void OnRaise(Player.PlayerData player, long newCallAmount, long newPlayerStack)
  {
    ProcessRaise(player, newCallAmount, newPlayerStack);
  }

  private void OnFold(Player.PlayerData foldedPlayer)
  {
    ProcessFold(foldedPlayer);
  }

  private void OnHoleCards(Casino.Platform.Card first, Casino.Platform.Card second)
  {
    ProcessHoleCardsReceived(first, second);
  }

  private void NewHandDealt(List<int> seatsDealt, int smallBlindSeatNumber)
  {
    ProcessNewHand(seatsDealt, smallBlindSeatNumber);
  }

  private void HoleCardsRevealed(Dictionary<int, Casino.Platform.Card[]> holeCards)
  {
    ProcessCardsRevealed(holeCards);
  }

  private void OnRaiseBounds(long call, long minRaise, long maxRaise)
  {
    ProcessRaiseBounds(call, minRaise, maxRaise);
  }

  #endregion

  #region Betting Info / Community Cards

  private void OnPotsMade(long[] pots, long totalPot)
  {
    ProcessPotsMade(pots, totalPot);
  }

  private void OnFlop(Casino.Platform.Card[] cards)
  {
    ProcessFlop(cards);
  }

  private void OnStreet(Casino.Platform.Card card)
  {
    ProcessStreet(card);
  }

  private void OnRiver(Casino.Platform.Card card)
  {
    ProcessRiver(card);
  }

  #endregion

  #region Winner Information
  private void OnTournamentOver(int playersLeftInRoom, long chipsWon, long? experienceEarned)
  {
    if(playerWinData_.Count > 0)
    {
      Wellezo.Core.Util.Log.Warning("SAP", "We received a tournament over event while receiving a 30.32 hand summary!");
    } 
  }


  private void OnDefaultWin(Player.PlayerData player, long newTableStack, HashSet<int> potIdsWon) {
    List<PokerWinner> winners = new List<PokerWinner>() {
      new PokerWinner(new Casino.Platform.SmartFox.Packets.Response.Winners.Winner(player.seatNumber, new Casino.Platform.Card[0], newTableStack, potIdsWon), 0),
    };
    OnWinners(winners);
  }
  
  //This is info about a hand to display after the fact.
  private void OnWinners(List<PokerWinner> winners)
  {
    ProcessWinners(winners);
  }
  #endregion
}

}
