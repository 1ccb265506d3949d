/*
 * PlayMaker action that takes the player in the given seat and asks the poker table model for a
 * pot awarded to that player. It writes whether one was found into storeResult, fires seatWonEvent
 * or seatLostEvent to match, and finishes on entry.
 */
using HutongGames.PlayMaker;
using Wellezo.Poker.Player;
using Wellezo.Poker.Table;

namespace Wellezo.Casino.Unity.Playmaker
{
  [ActionCategory("Poker")]
  [Tooltip("Sends Events based on whether or not a seat won the latest pot.")]
  public class DidSeatWinLastPot : FsmStateAction
  {
    [UIHint(UIHint.FsmInt)]
    [Tooltip("What Seat Number to check")]
    public FsmInt seatNumber;

    [Tooltip("Event to fire if the seat won the last pot")]
    public FsmEvent seatWonEvent;

    [Tooltip("Event to fire if the seat lost the last pot")]
    public FsmEvent seatLostEvent;

    [ActionSection("Store Result")]

    [Tooltip("Variable to store the result")]
    [UIHint(UIHint.Variable)]
    public FsmBool storeResult;

    public override void OnEnter()
    {
      PlayerData player = PlaymakerHelper.GetPlayerFromSeat(seatNumber.Value);

      PotData pot = PlaymakerHelper.GetPokerTableModel().FindPotWithAwarded(player);

      // Any pot awarded to the player counts as a win; when no such pot is found the seat is
      // treated as having lost.
      bool didPlayerWin = pot != null;

      storeResult.Value = didPlayerWin;

      Fsm.Event((didPlayerWin) ? seatWonEvent : seatLostEvent);

      Finish();
    }
  }
}
