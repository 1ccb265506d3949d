/*
 * Each time it is enabled, writes a localized text with the leagues bucket size plus
 * amountModifier into a label; if the feature is not loaded, the label keeps its text.
 */
using Wellezo.Casino;
using Wellezo.Casino.Localization;
using Wellezo.Casino.Unity;
using Wellezo.Poker.Features.Leagues;

namespace Wellezo.Poker.Unity.Leagues
{
  public class LeaguesBucketSizeLabelUpdater : Behavior
  {
    public UILabel labelToUpdate;
    public string labelTextKey;
    public int amountModifier;

    /// <summary>
    /// Shows the bucket's size, changed by amountModifier, in the label's text.
    /// </summary>
    private void OnEnable()
    {
      LeaguesFeature leaguesFeature = CasinoApp.Instance.features.GetFeature(LeaguesFeature.PrefabName) as LeaguesFeature;

      if (null != leaguesFeature)
      {
        // With maxBucketSize 50 and amountModifier -1 the value passed is 49.
        labelToUpdate.text = LocalizationService.Instance.GetLocalizedText(labelTextKey, leaguesFeature.maxBucketSize + amountModifier);
      }
    }
  }
}
