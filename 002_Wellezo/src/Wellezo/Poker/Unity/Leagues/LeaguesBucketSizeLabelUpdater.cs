using Wellezo.Casino.Unity;

namespace Wellezo.Poker.Unity.Leagues
{
  public class LeaguesBucketSizeLabelUpdater : Behavior
  {
    public UILabel labelToUpdate;
    public string labelTextKey;
    public int amountModifier;

    private void OnEnable()
    {
    }
  }
}
