using Wellezo.Casino.Unity.UI.DynamicTable;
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
    }
  }
}
