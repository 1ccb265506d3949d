/*
 * PlayMaker action that checks whether the player in the given seat is in the current hand, stores
 * the answer in storeResult, fires inHandEvent or notInHandEvent, and finishes on entry.
 */
using HutongGames.PlayMaker;
using Wellezo.Poker.Player;

namespace Wellezo.Casino.Unity.Playmaker
{
  [ActionCategory("Poker")]
  [Tooltip("Sends Events based on whether or not a seat is in the hand.")]
  public class IsSeatInHand : FsmStateAction
  {
    [UIHint(UIHint.FsmInt)]
    [Tooltip("What Seat Number to check")]
    public FsmInt seatNumber;

    [Tooltip("Event to fire if the seat is in the hand")]
    public FsmEvent inHandEvent;

    [Tooltip("Event to fire if the seat is not in the hand")]
    public FsmEvent notInHandEvent;

    [ActionSection("Store Result")]

    [Tooltip("Variable to store the result")]
    [UIHint(UIHint.Variable)]
    public FsmBool storeResult;

    public override void OnEnter()
    {
      PlayerData player = PlaymakerHelper.GetPlayerFromSeat(seatNumber.Value);

      // An empty seat, where no player is returned, counts as not in the hand; the null check has
      // to come first so IsInHand is never read on a missing player.
      bool isPlayerInHand = player != null && player.IsInHand;

      storeResult.Value = isPlayerInHand;

      Fsm.Event((isPlayerInHand) ? inHandEvent : notInHandEvent);

      Finish();
    }
  }
}
