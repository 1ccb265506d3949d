/*
 * Lists the league's tiers in a dynamic table and marks where the user is placed. The feature's
 * subTiers is a flat list, and consecutive entries sharing a localizedName form one tier.
 * GenerateTierStartIndices records where each tier begins, and CalculateUserTierCell finds the
 * tier containing targetTier. Both run once the feature and its subTiers exist, and only then is
 * the source initialized. Each cell names the tier, flags the user's tier, and fills numbered
 * sub-tier slots plus a separate slot for the tier's last sub-tier.
 */
using System.Collections.Generic;

using UnityEngine;

using Wellezo.Casino;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Localization;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Casino.Utility;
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
    /// <summary>
    /// Zero or less puts every sub-tier but the last into the numbered slots.
    /// </summary>
    public int maxSubtiersToDisplay;
    public string moreTiersDisplayString;

    private bool featureInitialized;
    private bool badgeAtlasLoaded;
    private UIAtlas badgeAtlas;
    private List<int> tierStartIndices;
    private int userTierIndex;
    private LeaguesFeature leaguesFeature;

    private void Start()
    {
      CasinoApp.Instance.features.Request(LeaguesFeature.PrefabName, OnLeaguesFeatureInitialized);
    }

    private void OnDestroy()
    {
      CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(LeaguesFeature.PrefabName, OnLeaguesFeatureInitialized);
    }

    private void OnLeaguesFeatureInitialized(Feature genericFeature, string name, bool successful)
    {
      CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(LeaguesFeature.PrefabName, OnLeaguesFeatureInitialized);

      leaguesFeature = genericFeature as LeaguesFeature;

      if (null != leaguesFeature && null != leaguesFeature.subTiers)
      {
        GenerateTierStartIndices(leaguesFeature);
        CalculateUserTierCell();

        featureInitialized = true;
        FireInitializedEvent();
      }
    }

    public override bool IsInitialized()
    {
      return featureInitialized;
    }

    public override int GetCellCount()
    {
      return featureInitialized ? tierStartIndices.Count : 0;
    }

    /// <summary>
    /// A tier: its name, whether the user is placed in it, and its sub-tiers (up to maxSubtiersToDisplay, the
    /// tier's last one under the "last" keys) with the one the user is placed in.
    /// </summary>
    public override CheckableDictionary GetTableCellDataAtIndex(int index)
    {
      // end is the next tier's start, or the list's end for the last tier. With names Bronze,
      // Bronze, Bronze, Silver, Silver the starts are 0 and 3, and cell 0 spans 0 to 3. Sub-tiers
      // 0 and 1 take numbered slots 0 and 1, and sub-tier 2 is the last one. With
      // maxSubtiersToDisplay 1 only slot 0 is filled and slot 1 gets moreTiersDisplayString.
      int start = tierStartIndices[index];
      int end = index + 1 < tierStartIndices.Count ? tierStartIndices[index + 1] : leaguesFeature.subTiers.Count;
      int shown = maxSubtiersToDisplay > 0 ? System.Math.Min(end - start - 1, maxSubtiersToDisplay) : end - start - 1;

      CheckableDictionary cell = new CheckableDictionary();
      cell[TierNameKey] = LocalizationService.Instance.GetLocalizedText(TierNameFormat, leaguesFeature.subTiers[start].localizedName);
      cell[PlacedInTierKey] = index == userTierIndex;
      cell[TierAtlasKey] = badgeAtlas;
      cell[TierImageKey] = leaguesFeature.subTiers[start].tierName;
      for (int subTier = 0; subTier < shown; subTier++)
      {
        cell[string.Format(PrefixFormat, SubtierNamePrefix, subTier)] = leaguesFeature.subTiers[start + subTier].localizedSuffix;
        cell[string.Format(PrefixFormat, SubTierEnabledPrefix, subTier)] = true;
        // Placement compares targetTier with the sub-tier's index in the flat list.
        cell[string.Format(PrefixFormat, PlacedInSubtierPrefix, subTier)] = leaguesFeature.targetTier == start + subTier;
      }

      // A tier with one sub-tier has no numbered slots and no last slot, since end minus start is
      // 1.
      cell[LastSubTierEnabledPrefix] = end - start > 1;
      cell[PlacedInLastSubtierPrefix] = end - start > 1 && leaguesFeature.targetTier == end - 1;
      // The overflow text takes the first unused numbered slot, and only when sub-tiers were cut
      // and a text is set.
      if (end - start - 1 > shown && !string.IsNullOrEmpty(moreTiersDisplayString))
      {
        cell[string.Format(PrefixFormat, SubtierNamePrefix, shown)] = moreTiersDisplayString;
      }

      return cell;
    }

    public override UIScrollView GetScrollView()
    {
      return scrollView;
    }

    public override float GetCellBufferRatio()
    {
      return cellBufferRatio;
    }

    public override float GetFirstCellPositionNudge()
    {
      return startingVerticalOffset;
    }

    public override string GetCellPrefabName()
    {
      return cellPrefabName;
    }

    private void ImageAtlasLoaded(GameObject imageAtlas)
    {
    }

    private void GenerateTierStartIndices(LeaguesFeature leaguesFeature)
    {
      tierStartIndices = new List<int>();
      for (int subTier = 0; subTier < leaguesFeature.subTiers.Count; subTier++)
      {
        // Only neighbours are compared, so a name that reappears after another tier starts a new
        // tier: A, B, A gives starts 0, 1 and 2.
        if (subTier == 0 || leaguesFeature.subTiers[subTier].localizedName != leaguesFeature.subTiers[subTier - 1].localizedName)
        {
          tierStartIndices.Add(subTier);
        }
      }
    }

    /// <summary>
    /// The user's tier is the last one starting at or below targetTier: starts 0 and 3 with
    /// targetTier 4 give 1. A negative targetTier leaves -1, so no cell is flagged.
    /// </summary>
    private void CalculateUserTierCell()
    {
      userTierIndex = -1;
      for (int tier = 0; tier < tierStartIndices.Count; tier++)
      {
        if (leaguesFeature.targetTier >= tierStartIndices[tier])
        {
          userTierIndex = tier;
        }
      }
    }
  }
}
