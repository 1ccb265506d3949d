/*
 * A Playmaker action that reads a value from the poker table configuration, fetched through
 * PlaymakerHelper.
 */
using HutongGames.PlayMaker;

using Wellezo.Casino.Unity.Playmaker;
using Wellezo.Poker.Table;

namespace Wellezo.Poker.Unity.Playmaker
{
  [ActionCategory("Poker")]
  [Tooltip("Gets a value from a property in the Poker Table Configuration.")]
  public class GetValueFromTableConfiguration : GetValueFromObject<TableConfiguration>
  {
    protected override void SetupSource()
    {
      // The configuration is looked up when SetupSource runs rather than stored ahead of time.
      sourceObject = PlaymakerHelper.GetPokerTableConfiguration();
    }
  }
}
