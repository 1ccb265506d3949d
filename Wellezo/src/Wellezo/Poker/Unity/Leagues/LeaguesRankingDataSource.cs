/*
 * Feeds a dynamic table with the players of one leaderboard, the user's bucket or friends
 * depending on rankingType. When the leagues feature loads, it subscribes to the matching change
 * event, marks itself initialized and fires the initialized event; each later change asks the
 * table to refresh. Rows start initialIndexOffset players into the list. Each cell carries rank,
 * name, score, picture URL, a highlight for the user and exactly one zone flag.
 */
using System.Collections.Generic;
using Wellezo.Casino;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Features.Leagues;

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
    /// <summary>
    /// Players skipped at the top: with 10 players and an offset of 3 the table has 7 rows and row
    /// 0 shows the fourth player; an offset past the end gives 0 rows.
    /// </summary>
    public int initialIndexOffset;
    public RankingType rankingType;
    public string cellPrefabName;

    private bool isInitialized;
    private LeaguesFeature leaguesFeature;

    private void Start()
    {
      CasinoApp.Instance.features.Request(LeaguesFeature.PrefabName, OnLeaguesFeatureInitialized);
    }

    private void OnDestroy()
    {
      CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(LeaguesFeature.PrefabName, OnLeaguesFeatureInitialized);

      if (null != leaguesFeature)
      {
        // Both are removed because either one may have been added, depending on rankingType.
        leaguesFeature.BucketLeaderboardChanged -= LeaderboardChanged;
        leaguesFeature.FriendLeaderboardChanged -= LeaderboardChanged;
      }
    }

    private void OnLeaguesFeatureInitialized(Feature genericFeature, string name, bool successful)
    {
      CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(LeaguesFeature.PrefabName, OnLeaguesFeatureInitialized);

      leaguesFeature = genericFeature as LeaguesFeature;

      if (null != leaguesFeature)
      {
        if (rankingType == RankingType.Bucket)
        {
          leaguesFeature.BucketLeaderboardChanged += LeaderboardChanged;
        }
        else
        {
          leaguesFeature.FriendLeaderboardChanged += LeaderboardChanged;
        }

        isInitialized = true;
        FireInitializedEvent();
      }
    }

    private void LeaderboardChanged()
    {
      NotifyShouldRefresh();
    }

    private List<LeaguesPlayer> GetPlayers()
    {
      // A missing feature or leaderboard yields an empty list, so the table shows no rows.
      LeaguesLeaderboard leaderboard = null == leaguesFeature ? null : rankingType == RankingType.Bucket ? leaguesFeature.bucketLeaderboard : leaguesFeature.friendsLeaderboard;

      return null == leaderboard ? new List<LeaguesPlayer>() : leaderboard.players;
    }

    public override bool IsInitialized()
    {
      return isInitialized;
    }

    public override int GetCellCount()
    {
      return System.Math.Max(0, GetPlayers().Count - initialIndexOffset);
    }

    /// <summary>
    /// A player of the leaderboard, in rank order: in the bucket its zone is that of its rank within the user's
    /// sub-tier (the first ranks go up, the last go down); friends have none.
    /// </summary>
    public override CheckableDictionary GetTableCellDataAtIndex(int index)
    {
      List<LeaguesPlayer> players = GetPlayers();
      LeaguesPlayer player = players[index + initialIndexOffset];
      // The user's sub-tier is used only when targetTier indexes into subTiers; otherwise the
      // bucket rows get no zone.
      LeaguesSubTierData subTier = leaguesFeature.subTiers != null && leaguesFeature.targetTier >= 0 && leaguesFeature.targetTier < leaguesFeature.subTiers.Count ? leaguesFeature.subTiers[leaguesFeature.targetTier] : null;
      bool hasZone = rankingType == RankingType.Bucket && null != subTier;
      bool inPromotionZone = hasZone && player.ranking <= subTier.promotionCutoff;
      // With 20 players, promotionCutoff 3 and demotionCutoff 5, ranks 1 to 3 promote, ranks above
      // 15 demote and ranks 4 to 15 are neutral. Promotion is tested first, so in a small bucket
      // where the ranges overlap the top ranks still promote. players.Count is the whole list, not
      // the rows after the offset.
      bool inDemotionZone = hasZone && !inPromotionZone && player.ranking > players.Count - subTier.demotionCutoff;

      CheckableDictionary cell = new CheckableDictionary();
      cell[RankKey] = player.ranking;
      cell[NameKey] = player.firstName;
      cell[ScoreKey] = player.score;
      cell[ProfilePictureKey] = player.profilePictureUrl;
      cell[CellHighlightKey] = player.isUser;
      cell[InPromotionZoneKey] = inPromotionZone;
      cell[InDemotionZoneKey] = inDemotionZone;
      cell[InNeutralZoneKey] = hasZone && !inPromotionZone && !inDemotionZone;
      // Exactly one of the four zone flags is true for any cell.
      cell[InNoZoneKey] = !hasZone;
      return cell;
    }

    public override string GetCellPrefabName()
    {
      // An empty cellPrefabName falls back to LeaguesRankingCell.
      return string.IsNullOrEmpty(cellPrefabName) ? CellPrefabName : cellPrefabName;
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
  }
}
