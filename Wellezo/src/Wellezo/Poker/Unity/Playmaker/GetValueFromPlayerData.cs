/*
 * A Playmaker action that reads a value from the player sitting in the seat given by seatNumber.
 */
using HutongGames.PlayMaker;

using Wellezo.Casino.Unity.Playmaker;
using Wellezo.Poker.Player;

namespace Wellezo.Poker.Unity.Playmaker
{
  [ActionCategory("Poker")]
  [Tooltip("Gets a value from a player at the table.")]
  public class GetValueFromPlayerData : GetValueFromObject<PlayerData>
  {
    [Tooltip("Name of the property to get")]
    public FsmInt seatNumber;

    protected override void SetupSource()
    {
      // The player is looked up when SetupSource runs, using the seat number's value at that
      // moment.
      sourceObject = PlaymakerHelper.GetPlayerFromSeat(seatNumber.Value);
    }
  }
}
