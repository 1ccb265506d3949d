/*
 * A Playmaker action that reads a value from the poker table model, fetched through
 * PlaymakerHelper.
 */
using HutongGames.PlayMaker;

using Wellezo.Casino.Unity.Playmaker;
using Wellezo.Poker.Table;

namespace Wellezo.Poker.Unity.Playmaker
{
  [ActionCategory("Poker")]
  [Tooltip("Gets a value from a property in the Poker Table Model.")]
  public class GetValueFromTableModel : GetValueFromObject<PokerTableModel>
  {
    protected override void SetupSource()
    {
      // The model is looked up when SetupSource runs rather than stored ahead of time.
      sourceObject = PlaymakerHelper.GetPokerTableModel();
    }
  }
}
