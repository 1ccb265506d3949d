/*
 * A LocalizableLabel that overrides Localize without calling the base version.
 */
using Wellezo.Casino.Localization;

namespace Wellezo.Poker.Unity.Leagues
{
  public class LeaguesTiersSubheading : LocalizableLabel
  {
    public override void Localize()
    {
    }
  }
}
