/*
 * Shows one player's interval stats as table rows, one per entry of intervalStats and in that
 * order. It needs no feature: SetInterval stores the stats and marks the source initialized at
 * once. Each cell pairs a label, localized through localizationMap or else the enum name, with a
 * value from the interval.
 */
using Wellezo.Casino.Localization;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Features.Leagues;

namespace Wellezo.Poker.Unity.Leagues
{
  public class IntervalDataSource : DynamicTableDataSource
  {
    public enum IntervalStat
    {
      Rank = 0,
      ChipsWon = 1,
      ChipsEarned = 2,
      LeaguePointsEarned = 3,
      ExperienceEarned = 4,
    }

    [System.Serializable]
    public class IntervalStatToLocKey
    {
      public IntervalStat stat;
      public string locKey;
    }

    private const int AbbreviatedNumberDecimals = 0;
    private const int AbbreviatedNumberWholeDigits = 4;
    private const int AbbreviatedNumberMinThreshold = 4;
    private const string NoReward = "0";
    private const string StatLabelKey = "newInterval.key";
    private const string StatValueKey = "newInterval.value";

    public float cellBufferRatio;
    public float startingVerticalOffset;
    public UIScrollView scrollView;
    public string cellPrefabName;
    public IntervalStat[] intervalStats;
    public IntervalStatToLocKey[] localizationMap;
    public string statNotFoundText;

    private bool isInitialized;
    private PlayerIntervalStats interval;

    public void SetInterval(PlayerIntervalStats interval)
    {
      // A null interval still initializes the source but yields zero cells.
      this.interval = interval;

      isInitialized = true;
      FireInitializedEvent();
    }

    public override bool IsInitialized()
    {
      return isInitialized;
    }

    public override int GetCellCount()
    {
      // No rows until both the interval and the intervalStats array are set.
      return null == interval || null == intervalStats ? 0 : intervalStats.Length;
    }

    /// <summary>
    /// One stat of the interval: its localized label and its value (the stats the interval holds; the others show
    /// statNotFoundText).
    /// </summary>
    public override CheckableDictionary GetTableCellDataAtIndex(int index)
    {
      IntervalStat stat = intervalStats[index];
      string label = stat.ToString();
      // With no map the label is the enum name, for example ChipsWon; if a stat appears twice in
      // the map, the later entry wins.
      foreach (IntervalStatToLocKey entry in localizationMap ?? new IntervalStatToLocKey[0])
      {
        if (entry.stat == stat)
        {
          label = LocalizationService.Instance.GetLocalizedText(entry.locKey);
        }
      }

      string value = statNotFoundText;
      if (interval.statsExist)
      {
        // Only Rank and LeaguePointsEarned have cases here; every other stat keeps
        // statNotFoundText even when statsExist is true.
        switch (stat)
        {
          case IntervalStat.Rank:
            value = interval.rank.ToString();
            break;
          case IntervalStat.LeaguePointsEarned:
            // Zero or negative points show as 0, so 0 and -5 both display 0, while 120 shows 120.
            value = interval.leaguesPoints > 0 ? interval.leaguesPoints.ToString() : NoReward;
            break;
        }
      }

      CheckableDictionary cell = new CheckableDictionary();
      cell[StatLabelKey] = label;
      cell[StatValueKey] = value;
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
  }
}
