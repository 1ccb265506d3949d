/*
 * Shows the player's move from one league interval to the next: badges and labels for the old and
 * new tiers, plus a table that switches between the previous week's and the current week's stats.
 * The leagues feature, requested in Start, supplies both tiers and both sets of interval stats.
 * SetupOldIntervalDisplay and SetupNewIntervalDisplay only read those cached fields, so headings
 * and stats appear only after the feature has arrived. Initialize runs once and asks the machine
 * for the leagues popup prefab. FinishNewIntervalFlow and TrackNewIntervalStat log counters, and
 * FinishNewIntervalFlow ends the flow with a machine event.
 */
using UnityEngine;

using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Framework.Lib.Tracking;
using Wellezo.Poker.Features.Leagues;
using Wellezo.Poker.Unity.Leagues.Playmaker;
using Wellezo.Casino;
using Wellezo.Casino.Localization;
using LocalizationManager = Wellezo.Casino.Localization.LocalizationService;
using PrefabData = Wellezo.Casino.Unity.UnityPrefabLoader;

namespace Wellezo.Poker.Unity.Leagues
{
  public partial class NewIntervalView : BaseLeaguesView
  {
    /// <summary>
    /// Localization keys for the button text and headings; any "%s" in a heading text is later
    /// replaced by the interval number.
    /// </summary>
    private const string OldIntervalButtonKey = "leagues.newinterval.oldButtonText";
    private const string NewIntervalButtonKey = "leagues.newinterval.newButtonText";

    private const string PreviousWeekHeading = "leagues.newinterval.prevHeading";

    private const string PromotionHeading = "leagues.newinterval.nextHeading.promotion";
    private const string DemotionHeading = "leagues.newinterval.nextHeading.demotion";
    private const string MaintainedHeading = "leagues.newinterval.nextHeading.same";

    [System.Serializable]
    public class TierDescriptor
    {
        public UISprite tierBackground;
        public UISprite tierIcon;
        public UILabel tierLabel;
    }
    public TierDescriptor oldWeekTier;
    public TierDescriptor newWeekTier;

    public UILabel heading;
    public UILabel buttonLabel;
    public IntervalDataSource previousWeekSource;
    public IntervalDataSource currentWeekSource;
    public DynamicTableView tableView;

    /// <summary>
    /// Taken from the feature's new-interval manager; null until the feature arrives, and it stays
    /// null if that manager is absent.
    /// </summary>
    private PlayerIntervalStats newInterval;
    private PlayerIntervalStats oldInterval;

    /// <summary>
    /// Guards Initialize so the popup request and the DataMonitor view opening happen once per
    /// instance.
    /// </summary>
    private bool isInitialized;

    /// <summary>
    /// Holds the badge atlas prefab most recently delivered to SetupTierDescriptor's callback.
    /// </summary>
    private GameObject badgeImageAtlasPrefab;

    private void Start()
    {
      CasinoApp.Instance.features.Request(LeaguesFeature.PrefabName, OnLeaguesFeatureInitialized);
    }

    private void OnDestroy()
    {
      // Drops the callback if this view is destroyed before the feature arrives.
      CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(LeaguesFeature.PrefabName, OnLeaguesFeatureInitialized);
    }

    public override void Initialize()
    {
      if (!isInitialized)
      {
        machine.GetData<PrefabData>().Request(LeaguesPlaymakerHelpers.LeaguesPopupName, OnPopupRequested);

        isInitialized = true;

        DataMonitor.Instance.OpenView(LeaguesPlaymakerHelpers.LeaguesPopupName);
      }
    }

    public void SetupOldIntervalDisplay()
    {
      if (null != oldInterval)
      {
        // The heading depends on how the old interval ended; any result other than the three
        // listed falls back to the previous-week heading.
        switch (oldInterval.Result)
        {
          case PlayerIntervalStats.IntervalResult.Promotion :
          {
            heading.text = LocalizationManager.Instance.GetLocalizedText(PromotionHeading);
            break;
          }
          case PlayerIntervalStats.IntervalResult.Demotion:
          {
            heading.text = LocalizationManager.Instance.GetLocalizedText(DemotionHeading);
            break;
          }
          case PlayerIntervalStats.IntervalResult.None:
          {
            heading.text = LocalizationManager.Instance.GetLocalizedText(MaintainedHeading);
            break;
          }
          default :
          {
            heading.text = LocalizationManager.Instance.GetLocalizedText(PreviousWeekHeading);
            break;
          }
        }

        // The number shown is one more than IntervalNumber, so an IntervalNumber of 2 puts a
        // localized "3" in place of "%s".
        LocalizedNumber intervalNumber = LocalizationManager.Instance.GetLocalizedNumber(oldInterval.IntervalNumber + 1);
        heading.text = heading.text.Replace("%s", intervalNumber.Text);

        previousWeekSource.SetInterval(oldInterval);

        buttonLabel.text = LocalizationManager.Instance.GetLocalizedText(OldIntervalButtonKey);
      }

      // The table switches to this source even when oldInterval is null; the source is then used
      // without a new SetInterval call.
      tableView.CurrentDataSource = previousWeekSource;

      tableView.ResetDataSource();
      tableView.ResetTable();
    }

    public void SetupNewIntervalDisplay()
    {
      if (null != newInterval)
      {
        currentWeekSource.SetInterval(newInterval);

        buttonLabel.text = LocalizationManager.Instance.GetLocalizedText(NewIntervalButtonKey);
      }

      // As with the old display, the switch and resets happen even without a new interval.
      tableView.CurrentDataSource = currentWeekSource;

      tableView.ResetDataSource();
      tableView.ResetTable();
    }

    public void FinishNewIntervalFlow()
    {
      // The counter is logged before the finish event is fired.
      StatsManager.Instance.LogCount(
                counterName:  StatsConfigUnity.EosBackNimbleCounterName,
                kingdom:      StatsConfigUnity.NavigateKingdom,
                phylum:       StatsConfigUnity.EosBackPhylum,
                genus:        StatsConfigUnity.ClickFamily);

      FireEvent(LeaguesPlaymakerHelpers.LeaguesCloseNewIntervalFinishedEvent);
    }

    private void OnLeaguesFeatureInitialized(Feature genericFeature, string name, bool successful)
    {
      CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(LeaguesFeature.PrefabName, OnLeaguesFeatureInitialized);

      LeaguesFeature leaguesFeature = genericFeature as LeaguesFeature;

      if (null != leaguesFeature)
      {
        // The new tier is set whenever the feature exists, but the old tier and both sets of
        // interval stats also need LeaguesNewIntervalManager.
        SetupTierDescriptor(leaguesFeature, newWeekTier, leaguesFeature.CurrentBucketTier.TierId);
      }

      if (null != leaguesFeature && null != leaguesFeature.LeaguesNewIntervalManager)
      {
        newInterval = leaguesFeature.LeaguesNewIntervalManager.CurrentWeekIntervalStats;
        oldInterval = leaguesFeature.LeaguesNewIntervalManager.PreviousWeekIntervalStats;
        SetupTierDescriptor(leaguesFeature, oldWeekTier, leaguesFeature.LeaguesNewIntervalManager.OldBucketTierId);
      }
    }

    private void SetupTierDescriptor(LeaguesFeature leaguesFeature, TierDescriptor tierDescriptor, int subTier)
    {
      // GetTierData(subTier) supplies the label, while the badge image comes from lifetime league
      // points cast to int, not from subTier.
      LeaguesSubTierData tierData = leaguesFeature.GetTierData(subTier);
      LeaguesFeature.BadgeImageData imageData = leaguesFeature.BadgeImageDataSource.GetDataForScore((int)leaguesFeature.LeagueUserInfo.LifetimeLeaguePoints);

      // The label is set at once; the background is set later, in the atlas callback.
      tierDescriptor.tierLabel.text = tierData.Name;

      // The delegate captures tierDescriptor and imageData, so each call updates its own
      // descriptor when its atlas arrives.
      machine.GetData<PrefabData>().Request(LeaguesFeature.BadgeImageAtlasName, delegate(GameObject prefab)
      {
        badgeImageAtlasPrefab = prefab;

        UIAtlas imageAtlas = NGUIExt.LoadAtlasFromPrefab(badgeImageAtlasPrefab, LeaguesFeature.BadgeImageAtlasName);
        tierDescriptor.tierBackground.atlas = imageAtlas;
        tierDescriptor.tierBackground.spriteName = imageData.ImageName;
      });
    }

    public void TrackNewIntervalStat(string phylum, string genus)
    {
      // The counter name joins three config parts with NimbleDelimiter; the caller supplies the
      // phylum and genus.
      StatsManager.Instance.LogCount(
        counterName : StatsConfigUnity.LeaguesRewardsAndScoringInformation + StatsConfigUnity.NimbleDelimiter + StatsConfigUnity.NewIntervalKingdom + StatsConfigUnity.NimbleDelimiter + StatsConfigUnity.NewIntervalClass,
        kingdom : StatsConfigUnity.NewIntervalKingdom,
        phylum : phylum,
        genus : genus);
    }
  }
}
