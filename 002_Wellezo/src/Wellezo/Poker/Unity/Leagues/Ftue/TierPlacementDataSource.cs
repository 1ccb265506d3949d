using System.Collections.Generic;

using UnityEngine;

using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Poker.Features.Leagues;

namespace Wellezo.Poker.Unity.Leagues.Ftue
{
  public class TierPlacementDataSource : DynamicTableDataSource
  {
    private const string PrefixFormat = "{0}{1}";
    private const string PlacedInTierKey = "PlacedInTier";
    private const string TierAtlasKey = "TierAtlas";
    private const string TierImageKey = "TierImage";
    private const string TierNameKey = "TierName";
    private const string SubtierNamePrefix = "SubtierName";
    private const string SubTierEnabledPrefix = "SubtierEnabled";
    private const string LastSubTierEnabledPrefix = "LastSubtierEnabled";
    private const string PlacedInSubtierPrefix = "PlacedInSubtier";
    private const string PlacedInLastSubtierPrefix = "PlacedInLastSubtier";
    private const string TierNameFormat = "leagues.tier.name";

    public float cellBufferRatio;
    public float startingVerticalOffset;
    public UIScrollView scrollView;
    public string cellPrefabName;
    public int maxSubtiersToDisplay;
    public string moreTiersDisplayString;

    private bool featureInitialized;
    private bool badgeAtlasLoaded;
    private UIAtlas badgeAtlas;
    private List<int> tierStartIndices;
    private int userTierIndex;

    private void Start()
    {
    }

    private void OnDestroy()
    {
    }

    private void OnLeaguesFeatureInitialized(Feature genericFeature, string name, bool successful)
    {
    }

    private void ImageAtlasLoaded(GameObject imageAtlas)
    {
    }

    private void GenerateTierStartIndices(LeaguesFeature leaguesFeature)
    {
    }

    private void CalculateUserTierCell()
    {
    }
  }
}
