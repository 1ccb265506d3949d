/*
 * Leagues leaderboard view. Start requests the leagues feature, opens a DataMonitor view that
 * OnDestroy closes, and gives the tier image a shared atlas built from its own texture. Initialize
 * registers the feature handler again and loads the badge atlas matching the user's lifetime
 * league points; when it arrives, the tier sprite and name are filled in. When the feature loads,
 * the table gets the bucket leaderboard if one exists and otherwise the friends one, and the
 * countdown and week label are set. The friend and bucket buttons switch the table's source and
 * log a stat.
 */
using UnityEngine;

using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Framework.Lib.Tracking;
using Wellezo.Poker.Features.Leagues;
using Wellezo.Casino;
using Wellezo.Casino.Localization;
using LocalizationManager = Wellezo.Casino.Localization.LocalizationService;
using PrefabData = Wellezo.Casino.Unity.UnityPrefabLoader;

namespace Wellezo.Poker.Unity.Leagues
{
  public class RankingView : BaseLeaguesView
  {
    private const string CurrentIntervalLocKey = "leagues.rankingview.intervalLabel";

    public CountdownLabel timeRemainingLabel;
    public UILabel currentWeekLabel;
    public LeaguesRankingDataSource bucketSource;
    public LeaguesRankingDataSource friendSource;
    public DynamicTableView tableView;
    public UISprite userTierImage;
    public UILabel userTierLabel;

    private LeaguesFeature.BadgeImageData badgeImageData;

    private GameObject badgeImageAtlasPrefab;

    private void Start()
    {
      CasinoApp.Instance.features.Request(
          LeaguesFeature.PrefabName,
          OnLeaguesFeatureInitialized);

      DataMonitor.Instance.OpenView();

      if (null != userTierImage.atlas)
      {
        Texture texture = userTierImage.atlas.texture;
        userTierImage.atlas = null;
        userTierImage.atlas = NGUIExt.CreateSharedAtlas(texture);
      }
    }

    public override void Initialize()
    {
      base.Initialize();

      // Removing before requesting keeps a single registration when Initialize runs after Start
      // has already requested.
      CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(
          LeaguesFeature.PrefabName,
          OnLeaguesFeatureInitialized);

      CasinoApp.Instance.features.Request(LeaguesFeature.PrefabName, OnLeaguesFeatureInitialized);

      LeaguesFeature leaguesFeature = CasinoApp.Instance.features.GetFeature(LeaguesFeature.PrefabName) as LeaguesFeature;
      if (null != leaguesFeature)
      {
        // badgeImageData is set before the atlas request, so OnBadgeImageAtlasLoaded can read its
        // sprite and name.
        badgeImageData = leaguesFeature.BadgeImageDataSource.GetDataForScore((int)leaguesFeature.LeagueUserInfo.LifetimeLeaguePoints);
        // A badge with no local asset name falls back to the shared badge atlas name.
        machine.GetData<PrefabData>().Request(
            badgeImageData.ImageLocalAssetName ?? LeaguesFeature.BadgeImageAtlasName,
            OnBadgeImageAtlasLoaded,
            true,
            true);
      }
    }

    private void OnDestroy()
    {
      DataMonitor.Instance.CloseView();

      CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(LeaguesFeature.PrefabName, OnLeaguesFeatureInitialized);
    }

    public void FriendButtonPressed()
    {
      SetDataSourceForLeaderboardTableView(friendSource);

      TrackLeaderboardStat(StatsConfigUnity.LeaguesRankingClass, StatsConfigUnity.LeaguesFriendsLeaderboardGenus);
    }

    public void BucketButtonPressed()
    {
      SetDataSourceForLeaderboardTableView(bucketSource);

      TrackLeaderboardStat(StatsConfigUnity.LeaguesRankingClass, StatsConfigUnity.LeaguesLeaderboardGenus);
    }

    public void HelpButtonPressed()
    {
      UnityEngine.Debug.Log("Help stuff!");
    }

    private void SetDataSourceForLeaderboardTableView(DynamicTableDataSource dataSource)
    {
      tableView.CurrentDataSource = dataSource;

      // The table is reset after the source changes, so its rows are rebuilt from the new source.
      tableView.ResetTable();
    }

    private void OnLeaguesFeatureInitialized(Feature genericFeature, string name, bool successful)
    {
      CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(
          LeaguesFeature.PrefabName,
          OnLeaguesFeatureInitialized);

      LeaguesFeature leaguesFeature = genericFeature as LeaguesFeature;

      if (null != leaguesFeature)
      {
        // A null bucket leaderboard sends the view to the friends list instead.
        SetDataSourceForLeaderboardTableView(leaguesFeature.GetBucketLeaderboard(false, true) == null ? friendSource : bucketSource);

        timeRemainingLabel.countdownTimeInSeconds = (int)leaguesFeature.SecondsRemainingInInterval;
        // The label shows IntervalId plus one, so an IntervalId of 0 is displayed as 1.
        LocalizedNumber intervalNumber = LocalizationManager.Instance.GetLocalizedNumber(leaguesFeature.IntervalId + 1);
        currentWeekLabel.text = LocalizationManager.Instance.GetLocalizedText(CurrentIntervalLocKey, intervalNumber.Text);
      }
    }

    private void OnBadgeImageAtlasLoaded(GameObject prefab)
    {
      badgeImageAtlasPrefab = prefab;

      // The atlas is looked up in the prefab by BadgeImageAtlasName, whichever asset name was
      // requested.
      UIAtlas imageAtlas = NGUIExt.LoadAtlasFromPrefab(badgeImageAtlasPrefab, LeaguesFeature.BadgeImageAtlasName);
      userTierImage.atlas = imageAtlas;
      userTierImage.spriteName = badgeImageData.ImageName;
      userTierLabel.text = LocalizationManager.Instance.GetLocalizedText(badgeImageData.Name);
    }

    private void TrackLeaderboardStat(string className, string genus)
    {
      // The counter name joins NimbleLeagues, the leaderboard kingdom and the class name with
      // NimbleDelimiter.
      StatsManager.Instance.LogCount(
          counterName: StatsConfigUnity.NimbleLeagues + StatsConfigUnity.NimbleDelimiter + StatsConfigUnity.LeaguesLeaderboardKingdom + StatsConfigUnity.NimbleDelimiter + className,
          kingdom: StatsConfigUnity.LeaguesLeaderboardKingdom,
          phylum: StatsConfigUnity.HudButtonTapPhylum,
          klass: className,
          family: StatsConfigUnity.ClickFamily,
          genus: genus);
    }
  }
}
