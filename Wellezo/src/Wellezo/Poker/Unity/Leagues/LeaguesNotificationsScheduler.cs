/*
 * Keeps one local push notification about the player's league standing scheduled. Once the leagues
 * feature arrives, it subscribes to bucket leaderboard score changes. Each change cancels the
 * pending leagues notification by name and schedules a new one, so only the latest standing is
 * queued. The schedule methods share one pattern: read the rank and bucket, pick a localization
 * key by season status and zone, format it with the rank text, and schedule it after a delay taken
 * from the time left in the interval.
 */
using UnityEngine;

using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.LocalPush;
using Wellezo.Casino.Unity;
using Wellezo.Poker.Features.Leagues;
using LocalizationManager = Wellezo.Casino.Localization.LocalizationService;
using Wellezo.Casino;
using Wellezo.Casino.Unity.Notifications;
using IBucket = Wellezo.Poker.Features.Leagues.LeaguesLeaderboard;
using LocalNotificationData = Wellezo.Casino.Unity.Notifications.CasinoLocalNotification;
using WellezoLocalPushManager = Wellezo.Casino.Unity.Notifications.CasinoNotificationManager;

namespace Wellezo.Poker.Unity.Leagues
{
  public class LeaguesNotificationsScheduler : Behavior
  {
    private void Start()
    {
      // The callback may run now or when the feature finishes loading; it removes itself so it
      // runs once.
      CasinoApp.Instance.features.Request(LeaguesFeature.PrefabName, LeaguesFeatureInitialized);
    }

    private void OnDestroy()
    {
      // Covers the case where this object is destroyed before the feature arrives.
      CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(LeaguesFeature.PrefabName, LeaguesFeatureInitialized);
    }

    private void LeaguesFeatureInitialized(Feature genericFeature, string name, bool successful)
    {
      CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(LeaguesFeature.PrefabName, LeaguesFeatureInitialized);

      LeaguesFeature leaguesFeature = CasinoApp.Instance.features.GetFeature(LeaguesFeature.PrefabName) as LeaguesFeature;

      if (null != leaguesFeature)
      {
        // No notification is scheduled at this point; the first one waits for a score change.
        leaguesFeature.GetBucketLeaderboard().OnScoreChanged.For(OnBucketLeaderboardChanged);
      }
    }

    private void OnBucketLeaderboardChanged()
    {
      // This cancel runs before the feature check, so a change with no feature present leaves
      // nothing scheduled.
      CasinoNotificationManager.Instance.CancelLocalNotification(LeaguesNotificationData.NotificationName);

      LeaguesFeature leaguesFeature = CasinoApp.Instance.features.GetFeature(LeaguesFeature.PrefabName) as LeaguesFeature;

      if (null != leaguesFeature)
      {
        // All four branches call the mid-week method, so rank and status here do not change which
        // notification is scheduled; the status only affects the key chosen inside it.
        if (leaguesFeature.GetCurrentPlayerRank() >= 1)
        {
          if (leaguesFeature.LeagueUserStatus == LeaguesFeature.UserStatus.NewSeasonVet)
          {
            ScheduleMidWeekLocalNotification();
          }
          else
          {
            ScheduleMidWeekLocalNotification();
          }
        }
        else
        {
          if (leaguesFeature.LeagueUserStatus == LeaguesFeature.UserStatus.NewSeasonVet)
          {
            ScheduleMidWeekLocalNotification();
          }
          else
          {
            ScheduleMidWeekLocalNotification();
          }
        }
      }
    }

    /// <summary>
    /// Uses the same key choice as the mid-week method but with "endOfInterval" keys, and fires
    /// after the full SecondsRemainingInInterval.
    /// </summary>
    private void ScheduleEndOfIntervalLocalNotification()
    {
      LeaguesFeature leaguesFeature = CasinoApp.Instance.features.GetFeature(LeaguesFeature.PrefabName) as LeaguesFeature;
      IBucket bucket = leaguesFeature.GetBucketLeaderboard();
      // The bucket rank is shifted by one, so a Rank of 0 becomes place 1.
      int currentRank = bucket.UserInfo.Rank + 1;
      string promoteDemoteKey = string.Empty;
      string rank = currentRank + "-" + bucket.Size;
      float endTime = leaguesFeature.SecondsRemainingInInterval;

      // Both new-season statuses skip the zone test and get the "New" key whatever their rank.
      if (leaguesFeature.LeagueUserStatus == LeaguesFeature.UserStatus.NewSeasonVet || leaguesFeature.LeagueUserStatus == LeaguesFeature.UserStatus.NewSeasonRookie)
      {
        promoteDemoteKey = "endOfIntervalNew";
      }
      else
      {
        // Promotion is tested first, so in a bucket small enough for the zones to overlap, a place
        // in both gets the promote key.
        if (currentRank <= bucket.PromotionZoneSize)
        {
          promoteDemoteKey = "endOfIntervalPromote";
        }
        else if (currentRank >= (bucket.Size - (bucket.DemotionZoneSize - 1)))
        {
          // The demote test covers the last DemotionZoneSize places: Size 30 and DemotionZoneSize
          // 5 give a threshold of 30 - 4 = 26, so places 26 to 30.
          promoteDemoteKey = "endOfIntervalDemote";
        }
        else
        {
          // Every place between the two zones gets the middle key.
          promoteDemoteKey = "endOfIntervalMiddle";
        }
      }

      // The localized text is formatted with the "place-size" string and the bare place number.
      string placeLocText = LocalizationManager.Instance.GetLocalizedText(promoteDemoteKey, rank, currentRank.ToString());

      LocalNotificationData leaguesNotificationData = new LeaguesNotificationData(placeLocText, TimeSpanEx.CreateFromSeconds(endTime));

      WellezoLocalPushManager.Instance.ScheduleLocalNotification(leaguesNotificationData);
    }

    private void ScheduleMidWeekLocalNotification()
    {
      // Relies on the feature lookup succeeding; OnBucketLeaderboardChanged checks for the feature
      // before calling this.
      LeaguesFeature leaguesFeature = CasinoApp.Instance.features.GetFeature(LeaguesFeature.PrefabName) as LeaguesFeature;
      IBucket bucket = leaguesFeature.GetBucketLeaderboard();
      int currentRank = bucket.UserInfo.Rank + 1;
      string promoteDemoteKey = string.Empty;
      string rank = currentRank + "-" + bucket.Size;
      // Half the remaining interval: with 172800 seconds left, the notification is set for 86400
      // seconds from now.
      float endTime = leaguesFeature.SecondsRemainingInInterval / 2.0f;

      if (leaguesFeature.LeagueUserStatus == LeaguesFeature.UserStatus.NewSeasonVet || leaguesFeature.LeagueUserStatus == LeaguesFeature.UserStatus.NewSeasonRookie)
      {
        promoteDemoteKey = "midWeekNew";
      }
      else
      {
        if (currentRank <= bucket.PromotionZoneSize)
        {
          promoteDemoteKey = "midWeekPromote";
        }
        else if (currentRank >= (bucket.Size - (bucket.DemotionZoneSize - 1)))
        {
          promoteDemoteKey = "midWeekDemote";
        }
        else
        {
          promoteDemoteKey = "midWeekMiddle";
        }
      }

      string placeLocText = LocalizationManager.Instance.GetLocalizedText(promoteDemoteKey, rank, currentRank.ToString());
      LeaguesNotificationData leaguesNotificationData = new LeaguesNotificationData(placeLocText, TimeSpanEx.CreateFromSeconds(endTime));

      WellezoLocalPushManager.Instance.ScheduleLocalNotification(leaguesNotificationData);
    }

    private void ScheduleComeBackLocalNotification()
    {
      // 60 * 60 * 8 is 28800 seconds, eight hours from now, whatever the league state.
      TimeSpanEx comeBackTime = TimeSpanEx.CreateFromSeconds(60 * 60 * 8);

      // Uses the plain "comeBack" text with no rank arguments.
      string comeBackText = LocalizationManager.Instance.GetLocalizedText("comeBack");

      LocalNotificationData leaguesNotificationData = new LeaguesNotificationData(comeBackText, comeBackTime);

      WellezoLocalPushManager.Instance.ScheduleLocalNotification(leaguesNotificationData);
    }

    /// <summary>
    /// Mirrors the end-of-interval method with "endOfSeason" keys and the same full-interval delay.
    /// </summary>
    private void ScheduleEndOfSeasonLocalNotification()
    {
      LeaguesFeature leaguesFeature = CasinoApp.Instance.features.GetFeature(LeaguesFeature.PrefabName) as LeaguesFeature;
      IBucket bucket = leaguesFeature.GetBucketLeaderboard();
      int currentRank = bucket.UserInfo.Rank + 1;
      string promoteDemoteKey = string.Empty;
      string rank = currentRank + "-" + bucket.Size;
      float endTime = leaguesFeature.SecondsRemainingInInterval;

      if (leaguesFeature.LeagueUserStatus == LeaguesFeature.UserStatus.NewSeasonVet || leaguesFeature.LeagueUserStatus == LeaguesFeature.UserStatus.NewSeasonRookie)
      {
        promoteDemoteKey = "endOfSeasonNew";
      }
      else
      {
        if (currentRank <= bucket.PromotionZoneSize)
        {
          promoteDemoteKey = "endOfSeasonPromote";
        }
        else if (currentRank >= (bucket.Size - (bucket.DemotionZoneSize - 1)))
        {
          promoteDemoteKey = "endOfSeasonDemote";
        }
        else
        {
          promoteDemoteKey = "endOfSeasonMiddle";
        }
      }

      string placeLocText = LocalizationManager.Instance.GetLocalizedText(promoteDemoteKey, rank, currentRank.ToString());

      LocalNotificationData leaguesNotificationData = new LeaguesNotificationData(placeLocText, TimeSpanEx.CreateFromSeconds(endTime));

      WellezoLocalPushManager.Instance.ScheduleLocalNotification(leaguesNotificationData);
    }
  }
}
