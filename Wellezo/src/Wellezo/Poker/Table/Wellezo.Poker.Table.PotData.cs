using System.Collections.Generic;
using Wellezo.Poker.Player;

namespace Wellezo.Poker.Table {

/// <summary>
/// The last hand's pot as it was awarded: the chips it paid out and the seats that won them.
/// </summary>
public class PotData
{
  public PotData(long chipsAwarded, int[] awardedSeats)
  {
    this.chipsAwarded = chipsAwarded;
    this.awardedSeats = awardedSeats;
  }

  public long chipsAwarded { get; private set; }

  public int[] awardedSeats { get; private set; }
}

public partial class PokerTableModel
{
  /// <summary>
  /// The last pot if it was awarded to the player (alone or in a split); null when the player won none of it.
  /// </summary>
  public PotData FindPotWithAwarded(PlayerData player)
  {
    long chipsAwarded = 0;
    bool awarded = false;
    foreach (PokerWinner winner in playerWinData_)
    {
      chipsAwarded += winner.chipsWon;
      awarded |= player != null && winner.seatNumber == player.seatNumber;
    }
    return awarded ? new PotData(chipsAwarded, seatsWhoWonLastPot) : null;
  }
}
}
