using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity.UI.DynamicTable;

namespace Wellezo.Poker.Unity.Leagues
{
  public class LeaguesRankingDataSource : DynamicTableDataSource
  {
    public enum RankingType
    {
      Friend = 0,
      Bucket = 1,
    }

    private const string CellPrefabName = "LeaguesRankingCell";
    private const string RankKey = "LeaguesRank";
    private const string InPromotionZoneKey = "LeaguesInPromotionZone";
    private const string InNeutralZoneKey = "LeaguesInNeutralZone";
    private const string InDemotionZoneKey = "LeaguesInDemotionZone";
    private const string ScoreKey = "LeaguesScore";
    private const string NameKey = "LeaguesName";
    private const string ProfilePictureKey = "LeaguesProfilePicture";
    private const string CellHighlightKey = "Highlight";
    private const string InNoZoneKey = "LeaguesNotInZone";

    public float cellBufferRatio;
    public float startingVerticalOffset;
    public UIScrollView scrollView;
    public int initialIndexOffset;
    public RankingType rankingType;
    public string cellPrefabName;

    private bool isInitialized;

    private void Start()
    {
    }

    private void OnDestroy()
    {
    }

    private void OnLeaguesFeatureInitialized(Feature genericFeature, string name, bool successful)
    {
    }
  }
}
