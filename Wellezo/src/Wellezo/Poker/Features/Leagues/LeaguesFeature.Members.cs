using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Localization;
using Wellezo.Casino.Network;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using Wellezo.Casino.Unity.Notifications;
using Wellezo.Casino.Utility;
using Wellezo.Core.Util;

namespace Wellezo.Poker.Features.Leagues
{
    /// <summary>
    /// The members of the leagues feature that its own code calls: the update cycle (the bucket and friends
    /// leaderboard requests, their retries and the waits between states), the user's status, and the stamps of the
    /// last update and the last seen interval.
    /// </summary>
    public partial class LeaguesFeature
    {
        private static long endOfHandSinceLastUpdate;

        private static long handWinSinceLastUpdate;

        private static object localNotifConfigHash;

        private bool isDirty;

        private LeaguesFeature.UserStatus userStatus;

        /// <summary>
        /// The feature as it stands once it has been created, null before.
        /// </summary>
        public static LeaguesFeature InstanceIfHasInitialized { get; private set; }

        private static int saveLastSeenInterval
        {
            get { return PlayerPrefs.GetInt(LastSeenIntervalStorageKey, -1); }
            set { PlayerPrefs.SetInt(LastSeenIntervalStorageKey, value); }
        }

        private static int saveLastSeasonForInterval
        {
            get { return PlayerPrefs.GetInt(SeasonForLastSeenIntervalStorageKey, NoSeasonId); }
            set { PlayerPrefs.SetInt(SeasonForLastSeenIntervalStorageKey, value); }
        }

        protected override AjaxRequest GetRequest()
        {
            return new GetLeaguesConfigurationRequest();
        }

        protected override bool ValidateResponse(AjaxResponse response)
        {
            CheckableDictionary data = response.GetData() as CheckableDictionary;
            return data != null && data.ContainsKey(ResponseKeySeasonData);
        }

        /// <summary>
        /// Leagues run unless the server has said that the user is not in them.
        /// </summary>
        public bool IsEnabled()
        {
            return this.latestError != LeaguesFeature.Error.UserNotInLeaguesExperiments;
        }

        private bool IsRelatedFeaturesInitialized()
        {
            return CasinoApp.Instance != null && CasinoApp.Instance.features != null;
        }

        /// <summary>
        /// Once the configuration is in, the feature has initialized, performs its first update, then, the season
        /// being known, starts its update listeners (the periodic update while an interval runs).
        /// </summary>
        private void OnConfigurationLoaded()
        {
            InstanceIfHasInitialized = this;
            this.FinishInitialization(true);
            this.RequestUpdate(LeaguesFeature.UpdateReason.Startup, 0L, false);
            this.TurnOnUpdateListeners();
        }

        /// <summary>
        /// The end-of-tournament modal is a view; the feature keeps nothing for it.
        /// </summary>
        private void InitEndOfTournamentModal()
        {
        }

        public bool IsInBufferInterval()
        {
            return this.season != null && !this.season.isPreseason && !this.season.isPostseason && this.season.currentInterval == 0;
        }

        public bool IsUserSeasonInterval()
        {
            return this.season != null && this.season.currentInterval > 0;
        }

        private bool IsUpdateReasonAppropriateToUpdate(LeaguesFeature.UpdateReason reason)
        {
            return this.currentUserStatus != LeaguesFeature.UserStatus.UserOptedOut && this.currentUserStatus != LeaguesFeature.UserStatus.InPostseason
                && (reason != LeaguesFeature.UpdateReason.PlayAHand || this.IsUserSeasonInterval() || this.IsInBufferInterval());
        }

        /// <summary>
        /// Asks the server for the user's bucket, and for the friends leaderboard, after the given delay.
        /// </summary>
        private void RequestUpdate(LeaguesFeature.UpdateReason reason, long delayInSeconds, bool force)
        {
            if (this.isUpdateInProgress && !force)
            {
                return;
            }

            this.isUpdateInProgress = true;
            this.lastUpdateReason = reason;
            CasinoApp.Instance.features.StartCoroutine(this.SendUpdateAfterDelay(delayInSeconds));
        }

        private IEnumerator SendUpdateAfterDelay(long delayInSeconds)
        {
            if (delayInSeconds > 0)
            {
                yield return new WaitForSeconds(delayInSeconds);
            }

            this.SendGetBucketRequest();
            this.SendGetFriendsLeaderboardRequest();
        }

        private void SendGetBucketRequest()
        {
            this.CompleteEndpointUpdate(LeaguesFeature.LeaguesEndpoint.GetBucket);
            this.currentGetBucketRequest = new GetBucketRequest();
            this.currentGetBucketRequest.OnDone += new AjaxResponseHandler(this.HandleSuccessfulGetBucketResponse);
            this.currentGetBucketRequest.OnFailed += new AjaxResponseHandler(this.HandleFailedGetBucketResponse);
            this.currentGetBucketRequest.Send(null, this.HandleSuccessfulGetBucketResponse, this.HandleFailedGetBucketResponse);
        }

        private void SendGetFriendsLeaderboardRequest()
        {
            this.CompleteEndpointUpdate(LeaguesFeature.LeaguesEndpoint.GetFriendsLB);
            this.currentGetFriendsLbRequest = new GetFriendsLeaderboardRequest();
            this.currentGetFriendsLbRequest.OnDone += new AjaxResponseHandler(this.HandleSuccessfulFriendsLeaderboardResponse);
            this.currentGetFriendsLbRequest.OnFailed += new AjaxResponseHandler(this.HandleFailedFriendsLeaderboardResponse);
            this.currentGetFriendsLbRequest.Send(null, this.HandleSuccessfulFriendsLeaderboardResponse, this.HandleFailedFriendsLeaderboardResponse);
        }

        private IEnumerator RetryGetBucketAfterDelay(float delayInSeconds)
        {
            yield return new WaitForSeconds(delayInSeconds);
            this.SendGetBucketRequest();
        }

        private IEnumerator RetryGetFriendsLeaderboardAfterDelay(float delayInSeconds)
        {
            yield return new WaitForSeconds(delayInSeconds);
            this.SendGetFriendsLeaderboardRequest();
        }

        private IEnumerator RetryForNewUserAfterDelay(float delayInSeconds)
        {
            this.isUpdateInProgress = false;
            yield return new WaitForSeconds(delayInSeconds);
            this.RequestUpdate(LeaguesFeature.UpdateReason.IntermediateState, 0L, false);
        }

        private IEnumerator RetryForPlayAHandAfterDelay(float delayInSeconds)
        {
            this.isUpdateInProgress = false;
            yield return new WaitForSeconds(delayInSeconds);
            this.RequestUpdate(LeaguesFeature.UpdateReason.IntermediateState, 0L, false);
        }

        private IEnumerator WaitForTierCalculation()
        {
            this.isUpdateInProgress = false;
            yield return new WaitForSeconds(this.rateLimits.minimumWaitTimeInSeconds);
            this.RequestUpdate(LeaguesFeature.UpdateReason.IntermediateState, 0L, false);
        }

        private IEnumerator WaitForPostseasonEnd()
        {
            this.isUpdateInProgress = false;
            long secondsLeft = this.season == null ? 0L : this.season.endTimeInSeconds - DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            yield return new WaitForSeconds(Math.Max(secondsLeft, this.rateLimits.minimumWaitTimeInSeconds));
            this.RequestUpdate(LeaguesFeature.UpdateReason.Startup, 0L, false);
        }

        private IEnumerator HandleOptedOutUser()
        {
            this.isUpdateInProgress = false;
            this.TurnOffUpdateListeners();
            yield break;
        }

        private IEnumerator UpdateAfterHandWon(int delayInSeconds)
        {
            yield return new WaitForSeconds(this.rateLimits != null && this.rateLimits.handWonDelayInSeconds > 0 ? this.rateLimits.handWonDelayInSeconds : delayInSeconds);
            if (LeaguesFeature.handWinSinceLastUpdate != 0L)
            {
                LeaguesFeature.handWinSinceLastUpdate = 0L;
                this.RequestUpdate(LeaguesFeature.UpdateReason.PlayAHand, 0L, true);
            }
        }

        private void SwitchToCalculatingState()
        {
            this.hasScheduledCalculatingStateSwitchover = false;
            this.currentUserStatus = LeaguesFeature.UserStatus.CalculatingUserTier;
        }

        /// <summary>
        /// The user's own entry of a bucket answer: its season points, its target tier, its progress by interval and
        /// its rank.
        /// </summary>
        private void ParseUserInfo(CheckableDictionary userInfo, int flagValue)
        {
            if (userInfo.ContainsKey(LeaguesPointsKey))
            {
                this.seasonLeaguesPoints = Convert.ToUInt64(userInfo.GetObject(LeaguesPointsKey));
            }

            if (userInfo.ContainsKey(TargetTierKey))
            {
                this.targetTier = Convert.ToInt32(userInfo.GetObject(TargetTierKey));
            }

            this.seasonProgress = this.ParseSeasonProgress(userInfo);
            if (flagValue == (int)LeaguesFeature.Flag.PlacedInTier && this.bucketLeaderboard != null && this.bucketLeaderboard.user != null)
            {
                PlayerPrefs.SetInt(LastDisplayedRankKey, (int)this.bucketLeaderboard.user.ranking);
            }
        }

        /// <summary>
        /// The user's stats of each interval of the season so far, by interval (from 0): its sub-tier, rank, score
        /// and league points. An interval ended in a promotion or a demotion when the next one is played in a higher
        /// or a lower sub-tier (the sub-tiers go from the lowest up).
        /// </summary>
        private Dictionary<int, PlayerIntervalStats> ParseSeasonProgress(CheckableDictionary userInfo)
        {
            CheckableDictionary progress = userInfo.GetObject(SeasonProgressKey) as CheckableDictionary;
            if (progress == null)
            {
                return this.seasonProgress;
            }

            Dictionary<int, PlayerIntervalStats> stats = new Dictionary<int, PlayerIntervalStats>();
            foreach (string key in progress.Keys)
            {
                CheckableDictionary interval = progress.GetObject<CheckableDictionary>(key);
                PlayerIntervalStats intervalStats = new PlayerIntervalStats();
                intervalStats.statsExist = true;
                intervalStats.intervalId = Convert.ToUInt32(interval.GetObject(IntervalIdKey));
                intervalStats.tier = Convert.ToInt32(interval.GetObject<object>(ResponseKeyTierData, NoTier));
                intervalStats.rank = Convert.ToInt32(interval.GetObject<object>(RankKey, NoRank));
                intervalStats.score = Convert.ToUInt64(interval.GetObject<object>(ScoreKey, 0));
                intervalStats.leaguesPoints = Convert.ToUInt64(interval.GetObject<object>(LeaguesPointsKey, 0));
                stats[intervalStats.IntervalNumber] = intervalStats;
            }

            foreach (PlayerIntervalStats intervalStats in stats.Values)
            {
                PlayerIntervalStats next;
                if (stats.TryGetValue(intervalStats.IntervalNumber + 1, out next))
                {
                    intervalStats.Result = next.tier > intervalStats.tier ? PlayerIntervalStats.IntervalResult.Promotion
                        : next.tier < intervalStats.tier ? PlayerIntervalStats.IntervalResult.Demotion : PlayerIntervalStats.IntervalResult.None;
                }
            }

            return stats;
        }

        internal void SetTablePlayerInformation(Dictionary<int, LeaguesPlayerTableInfo> players)
        {
            this.tablePlayerInformation = players;
        }

        /// <summary>
        /// Schedules the local notifications the configuration enables, each in place of its last: the end of the
        /// interval (hours before it, when that is more than the threshold away), the next mid-week day and hour in
        /// the interval, the end of the season (days after it) and the come back reminder (days from now). The
        /// texts are the iOS ones: the device's notifications go through the iOS wrapper.
        /// </summary>
        private void ScheduleLocalNotifications(LeaguesFeature.UpdateReason reason)
        {
            Log.Info(string.Concat("dev_notifications leagues notifications scheduled for ", reason));
            DateTime now = DateTime.Now;
            if (this.isEndOfIntervalNotificationEnabled && this.interval != null)
            {
                DateTime endOfInterval = this.interval.intervalEnd.ToLocalTime().AddHours(-this.endOfIntervalNotifHoursBefore);
                this.hasScheduledEndOfIntervalNotification = (endOfInterval - now).TotalSeconds > this.endOfIntervalNotifThresholdInSeconds
                    && this.ScheduleLocalNotification(EndOfIntervalLocalNotifName, IosLocalNotifEndOfIntervalBodyLocKey, endOfInterval);
            }

            if (this.isMidWeekNotificationEnabled && this.interval != null)
            {
                DateTime midWeek = now.Date.AddDays(((int)this.midWeekNotifDayOfWeek - (int)now.DayOfWeek + 7) % 7).AddHours(this.midWeekNotifHourOfDay);
                midWeek = midWeek > now ? midWeek : midWeek.AddDays(7);
                this.hasScheduledMidWeekNotification = midWeek < this.interval.intervalEnd.ToLocalTime()
                    && this.ScheduleLocalNotification(MidWeekLocalNotifName, IosLocalNotifMidWeekBodyLocKey, midWeek);
            }

            if (this.isEndOfSeasonNotificationEnabled && this.season != null)
            {
                DateTime endOfSeason = DateTimeOffset.FromUnixTimeSeconds(this.season.endTimeInSeconds).LocalDateTime.AddDays(this.endOfSeasonNotifDaysAfter);
                this.hasScheduledEndOfSeasonNotification = endOfSeason > now && this.ScheduleLocalNotification(EndOfSeasonLocalNotifName, IosLocalNotifEndOfSeasonLocKey, endOfSeason);
            }

            if (this.isComeBackNotificationEnabled)
            {
                this.hasScheduledComeBackNotification = this.ScheduleLocalNotification(ComeBackLocalNotifName, IosLocalNotifComeBackBodyLocKey, now.AddDays(this.comeBackNotifDaysFromNow));
            }
        }

        private bool ScheduleLocalNotification(string notificationName, string bodyLocKey, DateTime fireDate)
        {
            CasinoNotificationManager.Instance.CancelLocalNotification(notificationName);
            CasinoNotificationManager.Instance.ScheduleLocalNotification(new LeaguesNotificationData(notificationName, LocalizationService.Get(bodyLocKey), fireDate));
            return true;
        }
    }
}
