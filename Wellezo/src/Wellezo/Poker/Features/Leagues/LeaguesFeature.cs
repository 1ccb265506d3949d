/*
 * Runs the client side of poker Leagues. It loads a season configuration from the server, then
 * polls a bucket endpoint and a friends-leaderboard endpoint, and turns their replies into a
 * UserStatus, leaderboards, rewards, rate limits and local-notification settings, raising events
 * when the status or a leaderboard changes. Init sends the configuration request, and
 * HandleSuccess fills season, sub-tier, reward and notification state before OnConfigurationLoaded
 * runs. Bucket and friends requests are kept in fields so each reply handler can detach its
 * callbacks and clear the field; failures retry after a randomized share of the server's backoff
 * time. Hand, win and tournament events feed RequestUpdate, gated by hasSentPlayAHandUpdate and
 * lastUpdateReason. Sweepstakes rules are cached per season, and callbacks for a season still
 * being fetched are combined onto one pending request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Wellezo.Casino;
using Wellezo.Casino.Auth;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Core.Util;
using Wellezo.Casino.Network;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.Utility;
using Wellezo.Poker;
using Wellezo.Poker.Player;
using Wellezo.Poker.Smartfox;
using Wellezo.Poker.Table;
using Wellezo.Poker.Table.State;

using Wellezo.Poker.Features.Leagues;

namespace Wellezo.Poker.Features.Leagues
{
    [CasinoFeature("Leagues", 0u)]
    public partial class LeaguesFeature : AjaxFeature
    {
        public const string Name = "Leagues";

        public const string Channel = "LeaguesFeature";

        /// <summary>
        /// Sentinel -1 meaning "no value": the constructor starts targetTier at NoTier and oldRank
        /// at NoRank, and SetBucketData uses NoRank as the PlayerPrefs default when no displayed
        /// rank was stored.
        /// </summary>
        public const int NoTier = -1;

        public const int NoRank = -1;

        public const int NoSeasonId = -1;

        public const string LastSeenIntervalStorageKey = "leaguesFeature.lastSeenNewInterval";

        public const string SeasonForLastSeenIntervalStorageKey = "leaguesFeature.lastSeasonForInterval";

        public const string LastSeenSeasonStorageKey = "leaguesFeature.lastSeenSeason";

        public const string LeaguesFtueCurrentPhase = "leaguesftue.currentphase";

        public const string LeaguesIsDoneWithFtue = "leaguesftue.iscomplete";

        /// <summary>
        /// The bucket reply handler looks up "error" and "flag" as literal strings equal to these
        /// two constants, so the constants and those literals have to stay the same.
        /// </summary>
        private const string ResponseKeyError = "error";

        private const string ResponseKeyFlag = "flag";

        private const string ResponseKeyTableStatus = "shouldShowTableStatus";

        private const string ResponseKeyMidseasonFlowSeen = "m_h_s";

        private const string ResponseKeyEliteUserCount = "n_u_e";

        private const string ResponseKeyLegalFinePrint = "l_t";

        private const string ResponseKeyLocalNotif = "l_n";

        public const string ConfirmationPopupTitleLocalizationKey = "league.option.confirm.title";

        public const string ConfirmationPopupBodyLocalizationKey = "league.option.confirm.body";

        public const string ConfirmationPopupConfirmLocalizationKey = "league.option.confirm.confirmButton";

        public const string ConfirmationPopupCancelLocalizationKey = "league.option.confirm.cancelButton";

        /// <summary>
        /// OptInOut sends "in" when its state argument is true and "out" otherwise, written there
        /// as literals matching these constants.
        /// </summary>
        private const string OptInAction = "in";

        private const string OptOutAction = "out";

        /// <summary>
        /// Passed to UpdateAfterHandWon when UpdateAtEndOfHand sees that the user won the hand.
        /// </summary>
        private const int DefaultHandWonUpdateDelayInSeconds = 30;

        private const string BucketKey = "bucket";

        private const string BucketSizeKey = "bs";

        private const string HandsPlayedKey = "hp";

        private const string HandsWonKey = "hw";

        private const string LeaguesPointsKey = "lp";

        private const string RankKey = "r";

        private const string NameKey = "f";

        private const string IsUserKey = "isMe";

        private const string SeasonProgressKey = "user_season_progress";

        private const string NewUserKey = "n";

        private const string OldRankKey = "old_rank";

        private const string TargetTierKey = "target_tier";

        private const string IntervalIdKey = "iid";

        private const string IntervalTimeRemainingKey = "tr";

        private const string IntervalStartDateKey = "interval_start";

        private const string IntervalEndDateKey = "interval_end";

        private const string SweepstakesInfoKey = "running_sweepstakes_info";

        private const string SweepstakesEntriesKey = "entries";

        private const string SweepstakesSeasonKey = "season";

        private const string SeasonRewardsKey = "season_end_rewards";

        private const string IntervalRewardsKey = "season_interval_rewards";

        private const string ShowInterspersedIntervalFtueKey = "niif";

        private const string ShowNewSeasonFtueKey = "mnsf";

        private const string ShowNewIntervalKey = "nif";

        private const string SeasonRewardsChipsKey = "Chips";

        private const string SeasonRewardsValueKey = "v";

        private const string SeasonRewardsTableGiftsKey = "Item";

        private const string SeasonRewardsSweepstakesEntriesKey = "sweepstakes";

        private const string SeasonRewardsDiscountKey = "discount";

        private const string ProfilePictureKey = "p";

        private const string SweepstakesInfoSeasonKey = "season";

        private const string SweepstakesInfoEntriesKey = "entries";

        private const string SweepstakesInfoEndTimeKey = "endTime";

        private const string ShowEndOfSeasonKey = "sef";

        private const string SeasonPerformanceKey = "sep";

        private const string SweepstakesEosTextsKey = "sept";

        private const string PreviousSeasonTierConfig = "pstc";

        private const string LastDisplayedRankKey = "lastDisplayedLeaguesBucketRank";

        private const string ResponseKeyTierData = "t";

        private const string ResponseKeyIntervalRewards = "s_i_r";

        private const string ResponseKeySeasonData = "s_d";

        private const string ResponseKeyChipRewards = "c_r";

        private const string ResponseKeyDiscountRewards = "d_r";

        private const string ResponseKeyTableGiftRewards = "g_r";

        private const string ResponseKeyTableGiftRewardsMetaData = "g_r_m";

        private const string ResponseKeySweepstakesRewards = "s_r";

        private const string ResponseKeyAjaxRateLimiter = "a_r_l";

        private const string ResponseKeyBufferIntervalFriendLeaderboardEnabled = "b_i_f_l";

        private const string IntervalRewardChips = "Chips";

        private const string IntervalRewardXp = "XP";

        private const string IntervalRewardLeaguePoints = "LeaguePoints";

        private const string SeasonKeyId = "s";

        private const string SeasonKeyCurrentInterval = "c_i";

        private const string SeasonKeyIntervalCount = "i_c";

        private const string SeasonKeySeasonStart = "s_c_s";

        private const string SeasonKeySeasonEnd = "s_b_i";

        /// <summary>
        /// ParseRateLimitData reads these eight keys, in this order, into the matching
        /// LeaguesRateLimitData fields: minimum wait, maximum wait, backoff, hard cap, play-a-hand
        /// delay, hand-won delay, unified update and unified check.
        /// </summary>
        private const string RateLimitKeyMinimumWaitTime = "m_w_t";

        private const string RateLimitKeyMaximumWaitTime = "x_w_t";

        private const string RateLimitKeyBackoffTime = "b_w_t";

        private const string RateLimitKeyHardCapTime = "h_w_t";

        private const string RateLimitKeyMustPlayHandDelay = "m_p_d";

        private const string RateLimitKeyHandWonDelay = "h_w_d";

        private const string RateLimitKeyUnifiedUpdateTime = "u_u_t";

        private const string RateLimitKeyUnifiedCheckTime = "u_c_t";

        internal const int TierNameIndex = 0;

        internal const int PromotionCutoffIndex = 1;

        internal const int DemotionCutoffIndex = 2;

        internal const int LocalizedNameIndex = 3;

        internal const int LocalizedSuffixIndex = 4;

        internal const int TierColorIndex = 5;

        private const string ZidKey = "z";

        private const string RankingKey = "r";

        private const string ScoreKey = "s";

        /// <summary>
        /// ParseLocalNotificationConfigData and its four Parse...ConfigData helpers read these same
        /// strings as literals; "e" is the enabled flag both at the top level and inside each
        /// sub-dictionary.
        /// </summary>
        private const string LocalNotifEnabledConfigKey = "e";

        private const string EndOfIntervalLocalNotifConfigKey = "ei";

        private const string EndOfIntervalLocalNotifHoursBeforeConfigKey = "hb";

        private const string EndOfIntervalLocalNotifThresholdConfigKey = "t";

        private const string EndOfSeasonLocalNotifConfigKey = "es";

        private const string EndOfSeasonLocalNotifDaysAfterConfigKey = "da";

        private const string MidWeekLocalNotifConfigKey = "mw";

        private const string MidWeekLocalNotifHourOfDayConfigKey = "hd";

        private const string MidWeekLocalNotifDayOfWeekConfigKey = "dw";

        private const string ComeBackLocalNotifConfigKey = "cb";

        private const string ComeBackLocalNotifDaysFromNowConfigKey = "d";

        public const string LocalNotifTitleLocKey = "leagues.notifications.title";

        public const string AndroidLocalNotifEndOfIntervalBodyLocKey = "leagues.notifications.android.endOfInterval.body";

        public const string AndroidLocalNotifMidWeekBodyLocKey = "leagues.notifications.android.midWeek.body";

        public const string AndroidLocalNotifComeBackBodyLocKey = "leagues.notifications.android.comeBack.body";

        public const string AndroidLocalNotifEndOfSeasonLocKey = "leagues.notifications.android.endOfSeason.body";

        public const string IosLocalNotifEndOfIntervalBodyLocKey = "leagues.notifications.ios.endOfInterval.body";

        public const string IosLocalNotifMidWeekBodyLocKey = "leagues.notifications.ios.midWeek.body";

        public const string IosLocalNotifComeBackBodyLocKey = "leagues.notifications.ios.comeBack.body";

        public const string IosLocalNotifEndOfSeasonLocKey = "leagues.notifications.ios.endOfSeason.body";

        public const string EndOfIntervalLocalNotifName = "LeaguesEndOfIntervalLocalNotif";

        public const string MidWeekLocalNotifName = "LeaguesMidWeekLocalNotif";

        public const string ComeBackLocalNotifName = "LeaguesComeBackLocalNotif";

        public const string EndOfSeasonLocalNotifName = "LeaguesEndOfSeasonLocalNotif";

        private bool haveReadFtueStatusFromStorage;

        private bool internalShowFtue;

        /// <summary>
        /// End of season text dictionary. Contains details about how sweepstake entries were awarded. Empty entries if user performance unknown.
        /// </summary>
        public SweepstakesEosTexts sweepstakesEosTexts;

        /// <summary>
        /// Season Id for the season of leagues to which the performance Id matches. Set to -1 if season performance Id is unkown.
        /// </summary>
        public int seasonPerformanceId;

        /// <summary>
        /// The last viewed season performance ID. To be used internally by this feature only.
        /// </summary>
        public int lastViewedSeasonPerformanceId;

        public SweepstakesInformation sweepstakesInformation;

        public int eliteUserCount;

        public int previousSeasonEliteUserCount;

        /// <summary>
        /// Dictionary of season Ids mapped to string representation of legal fine print for that season.
        /// </summary>
        public CheckableDictionary legalFinePrintBySeasonId;

        /// <summary>
        /// Dictionary of season Ids mapped to the callbacks waiting for those season ids.
        /// </summary>
        private Dictionary<int, LeaguesFeature.SweepstakesRulesCallback> inProgressSweepstakesRequests;

        /// <summary>
        /// Dictionary of season Ids mapped to string representation of official sweepstakes rules for that season.
        /// </summary>
        private Dictionary<int, string> sweepstakesRulesBySeasonId;

        /// <summary>
        /// Non-null only while an opt-in/out request is in flight; OptInOut ignores calls while it
        /// is set, and HandleOptInOutResponse clears it when the reply arrives.
        /// </summary>
        private SweepstakesOptInOutRequest optInOutRequest;

        /// <summary>
        /// The caller's callback for the current opt-in/out request, hooked to both OnDone and
        /// OnFailed; ResetOptInOutHandler unhooks it and forgets it.
        /// </summary>
        private AjaxResponseHandler optInOutHandler;

        /// <summary>
        /// Whether or not users should see the friends leaderboard when in buffer interval.
        /// </summary>
        public bool showFriendLeaderboardDuringBufferInterval;

        /// <summary>
        /// Starts at Startup; PeriodicUpdate and OnUserLevelledUp put it back to Startup, and the
        /// hand, win and tournament handlers set it to PlayAHand before requesting an update.
        /// </summary>
        private LeaguesFeature.UpdateReason lastUpdateReason;

        /// <summary>
        /// Keeps TurnOnUpdateListeners and TurnOffUpdateListeners paired, so subscription and
        /// unsubscription each happen once; CheckStatusForNextUpdate removes the periodic task only
        /// while this is true.
        /// </summary>
        private bool hasRegisteredForUpdates;

        /// <summary>
        /// Cleared by the bucket and friends reply handlers when they finish, and by each early
        /// return on a malformed bucket reply.
        /// </summary>
        private bool isUpdateInProgress;

        /// <summary>
        /// The pending bucket request, or null. Every path that finishes it unhooks both reply
        /// handlers before nulling it, so a finished request keeps no references back to this
        /// feature.
        /// </summary>
        private GetBucketRequest currentGetBucketRequest;

        private GetFriendsLeaderboardRequest currentGetFriendsLbRequest;

        /// <summary>
        /// Set by UpdateAtEndOfHand once a play-a-hand update has been requested, which blocks
        /// further end-of-hand requests. OnTournamentOver only fires while it is set. The win
        /// handlers, OnTournamentOver, CompleteEndpointUpdate and a NeedToPlayAHand reply clear it.
        /// </summary>
        private bool hasSentPlayAHandUpdate;

        /// <summary>
        /// Once set, ScheduleSwitchToCalculatingState returns early, so at most one switchover task
        /// is queued.
        /// </summary>
        private bool hasScheduledCalculatingStateSwitchover;

        private int lastViewedInterval;

        private int seasonOfLastViewedInterval;

        /// <summary>
        /// HandleFailure sets this to LeaguesRelatedFeaturesNotInitialized when the configuration
        /// request fails.
        /// </summary>
        private LeaguesFeature.Error latestError;

        /// <summary>
        /// The notification settings below are filled by the Parse...ConfigData helpers, each of
        /// which falls back to its own default when a key is absent.
        /// </summary>
        public double endOfIntervalNotifHoursBefore;

        public long endOfIntervalNotifThresholdInSeconds;

        public int midWeekNotifHourOfDay;

        public DayOfWeek midWeekNotifDayOfWeek;

        public double comeBackNotifDaysFromNow;

        public double endOfSeasonNotifDaysAfter;

        public bool hasScheduledEndOfIntervalNotification;

        public bool hasScheduledMidWeekNotification;

        public bool hasScheduledEndOfSeasonNotification;

        public bool hasScheduledComeBackNotification;

        public bool isEndOfIntervalNotificationEnabled;

        public bool isMidWeekNotificationEnabled;

        public bool isEndOfSeasonNotificationEnabled;

        public bool isComeBackNotificationEnabled;

        /// <summary>
        /// Puts every piece of state into its "nothing loaded yet" value and subscribes to the
        /// static PokerSession.LeaguesUserInfoReceived event. The subscription happens even if Init
        /// later returns early because the feature is disabled, and only Dispose(true) removes it.
        /// </summary>
        public LeaguesFeature()
        {
            this.legalFinePrintBySeasonId = new CheckableDictionary();
            this.inProgressSweepstakesRequests = new Dictionary<int, LeaguesFeature.SweepstakesRulesCallback>();
            this.sweepstakesRulesBySeasonId = new Dictionary<int, string>();
            this.lastUpdateReason = LeaguesFeature.UpdateReason.Startup;
            this.hasRegisteredForUpdates = false;
            this.isUpdateInProgress = false;
            this.currentGetBucketRequest = null;
            this.currentGetFriendsLbRequest = null;
            this.hasSentPlayAHandUpdate = false;
            this.hasScheduledCalculatingStateSwitchover = false;
            this.lastViewedInterval = -1;
            this.seasonOfLastViewedInterval = -1;
            this.latestError = LeaguesFeature.Error.None;
            this.lastViewedSeasonPerformanceId = -1;
            this.oldRank = LeaguesFeature.NoRank;
            this.bucketRankDelta = 0;
            this.targetTier = LeaguesFeature.NoTier;
            this.interval = null;
            this.seasonLeaguesPoints = 0UL;
            this.previousSeasonLeaguePoints = ulong.MaxValue;
            this.subTiers = null;
            this.previousSeasonSubTiers = null;
            this.season = null;
            this.rateLimits = null;
            this.seasonProgress = null;
            this.intervalRewards = null;
            this.seasonRewards = null;
            this.seasonPerformance = null;
            this.currentUserStatus = LeaguesFeature.UserStatus.UserNotInExperiment;
            // Bucket size used until a bucket reply carries the "bs" key.
            this.maxBucketSize = 9;
            this.bucketLeaderboard = null;
            this.friendsLeaderboard = null;
            Wellezo.Poker.Smartfox.PokerSession.LeaguesUserInfoReceived += new PokerSession.LeaguesUserInfoReceivedEventHandler(OnLeaguesUserInfoResponse);
        }

        /// <summary>
        /// Raised only from the currentUserStatus setter, and only when the new status differs from
        /// the old one.
        /// </summary>
        public event LeaguesFeature.UserStatusChangedHandler UserStatusChanged;

        /// <summary>
        /// Raised by SetBucketData after the new leaderboard has replaced bucketLeaderboard, so
        /// handlers read the fresh data.
        /// </summary>
        public event LeaguesFeature.BucketLeaderboardChangedHandler BucketLeaderboardChanged;

        public event LeaguesFeature.FriendLeaderboardChangedHandler FriendLeaderboardChanged;

        public delegate void BucketLeaderboardChangedHandler();

        public delegate void FriendLeaderboardChangedHandler();

        /// <summary>
        /// Receives the rules text for one season; several callers waiting on the same season are
        /// combined into one multicast delegate in inProgressSweepstakesRequests.
        /// </summary>
        public delegate void SweepstakesRulesCallback(string sweepstakesRules);

        public delegate void UserStatusChangedHandler(LeaguesFeature.UserStatus newUserStatus);

        /// <summary>
        /// CompleteEndpointUpdate uses GetBucket and GetFriendsLB to choose which pending request
        /// to detach; GetConfig only resets hasSentPlayAHandUpdate there.
        /// </summary>
        public enum LeaguesEndpoint
        {
            GetConfig = 0,
            GetBucket = 1,
            GetFriendsLB = 2
        }

        public enum UserStatus
        {
            IsNewUser = 0,
            CalculatingUserTier = 1,
            NeedToPlayAHand = 2,
            InPostseason = 3,
            UserOptedOut = 4,
            PlacedInTier = 5,
            NeedMoreInfo = 6,
            UserNotInExperiment = 7,
            BackendFeaturesNotInitialized = 8,
            SeasonConfigurationIsNull = 9,
            RateLimiterTriggered = 10,
            FailedToGetTier = 11,
            GameServicesNotEnabled = 12,
            UserLevelTooLow = 13,
            NewSeasonVet = 14,
            NewSeasonRookie = 15
        }

        /// <summary>
        /// Codes from the "error" entry of the bucket reply's user info. They are cast straight
        /// from the integer, so an unlisted number becomes an unnamed enum value. The bucket
        /// handler checks only for UserLevelTooLow, which forces that status, and None, which lets
        /// ParseUserInfo run.
        /// </summary>
        private enum Error
        {
            UserNotInLeaguesExperiments = -1,
            LeaguesRelatedFeaturesNotInitialized = -2,
            SeasonConfigurationIsNull = -3,
            RateLimiterTriggered = -4,
            FailedToGetTier = -5,
            GameServerciesNotEnabled = -6,
            UserLevelTooLow = -7,
            UserHasOptedOut = -8,
            None = 0
        }

        /// <summary>
        /// Values of the "flag" entry in the bucket reply. The negative ones each set a status,
        /// start a waiting coroutine and return early. PlacedInTier (1) and NeedMoreInfo (0) go on
        /// to bucket parsing, and any other number is logged and dropped.
        /// </summary>
        private enum Flag
        {
            IsNewUser = -1,
            CalculatingUserTier = -2,
            NeedToPlayAHand = -3,
            InPostseason = -4,
            UserOptedOut = -8,
            PlacedInTier = 1,
            NeedMoreInfo = 0
        }

        private enum UpdateReason
        {
            Startup = 0,
            IntermediateState = 1,
            PlayAHand = 2,
            Periodic = 3
        }

        public partial class BadgeImageData
        {
            public string atlas;

            public string sprite;
        }

        /// <summary>
        /// The rank for the last interval for guest users, the rank from the previous week for signed in users during mid-season join flow and -1 otherwise.
        /// </summary>
        public int oldRank
        {
            get;
            private set;
        }

        /// <summary>
        /// The bucket rank delta. 0 indicates unchanged bucket rank. Negative values indicate demotion and positive indicate promotion during intermediate state.
        /// </summary>
        public int bucketRankDelta
        {
            get;
            private set;
        }

        /// <summary>
        /// Intended to be used during periods when users are calculating state to get an idea as to where the user will be placed when users current rank is unknown due to entered/exited signifiers. -1 for targetTier is unknown.
        /// </summary>
        public int targetTier
        {
            get;
            private set;
        }

        public LeaguesInterval interval
        {
            get;
            private set;
        }

        /// <summary>
        /// The user's leagues points for the current season.
        /// </summary>
        public ulong seasonLeaguesPoints
        {
            get;
            private set;
        }

        /// <summary>
        /// The user's leagues point for the previous season.
        /// </summary>
        public ulong previousSeasonLeaguePoints
        {
            get;
            private set;
        }

        public List<LeaguesSubTierData> subTiers
        {
            get;
            private set;
        }

        public List<LeaguesSubTierData> previousSeasonSubTiers
        {
            get;
            private set;
        }

        public LeaguesSeasonData season
        {
            get;
            private set;
        }

        public LeaguesRateLimitData rateLimits
        {
            get;
            private set;
        }

        public Dictionary<int, PlayerIntervalStats> seasonProgress
        {
            get;
            private set;
        }

        public Dictionary<string, Rewards> intervalRewards
        {
            get;
            private set;
        }

        public Rewards seasonRewards
        {
            get;
            private set;
        }

        public Dictionary<int, PlayerIntervalStats> seasonPerformance
        {
            get;
            private set;
        }

        /// <summary>
        /// The user's status.
        /// </summary>
        public LeaguesFeature.UserStatus currentUserStatus
        {
            get
            {
                return this.userStatus;
            }
            private set
            {
                // The field is stored before the event is raised, so handlers that read
                // currentUserStatus see the new value. Assigning the same status twice, for
                // example PlacedInTier after PlacedInTier, raises the event only once. During
                // construction no handler can be attached yet.
                bool changed = this.userStatus != value;
                this.userStatus = value;
                if (changed && this.UserStatusChanged != null)
                {
                    this.UserStatusChanged(value);
                }
            }
        }

        public int maxBucketSize
        {
            get;
            private set;
        }

        public LeaguesLeaderboard bucketLeaderboard
        {
            get;
            private set;
        }

        public LeaguesLeaderboard friendsLeaderboard
        {
            get;
            private set;
        }

        public Dictionary<int, LeaguesPlayerTableInfo> tablePlayerInformation
        {
            get;
            private set;
        }

        /// <summary>
        /// The three static or singleton unsubscriptions run whether or not disposing is true;
        /// everything else, including removal of the session event hooked in the constructor, runs
        /// only when disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            TableState.TournamentOver -= this.OnTournamentOver;
            TableState.UserLevelledUp -= this.OnUserLevelledUp;
            SmartfoxConnectionManager.Instance.newActiveSession -= this.OnNewSmartfoxSession;
            if (disposing)
            {
                base.Dispose(true);
                this.TurnOffUpdateListeners();
                if (this.optInOutRequest != null)
                {
                    this.optInOutRequest.OnDone -= new AjaxResponseHandler(this.HandleOptInOutResponse);
                    this.optInOutRequest.OnFailed -= new AjaxResponseHandler(this.HandleOptInOutResponse);
                    this.optInOutRequest = null;
                }

                // optInOutRequest was nulled just above, so this call only drops the caller's
                // callback; the request's events were already detached here.
                this.ResetOptInOutHandler();
                if (this.currentGetBucketRequest != null)
                {
                    this.currentGetBucketRequest.OnDone -= new AjaxResponseHandler(this.HandleSuccessfulGetBucketResponse);
                    this.currentGetBucketRequest.OnFailed -= new AjaxResponseHandler(this.HandleFailedGetBucketResponse);
                    this.currentGetBucketRequest = null;
                }

                if (this.currentGetFriendsLbRequest != null)
                {
                    this.currentGetFriendsLbRequest.OnDone -= new AjaxResponseHandler(this.HandleSuccessfulFriendsLeaderboardResponse);
                    this.currentGetFriendsLbRequest.OnFailed -= new AjaxResponseHandler(this.HandleFailedFriendsLeaderboardResponse);
                    this.currentGetFriendsLbRequest = null;
                }

                PokerSession.LeaguesUserInfoReceived -= new PokerSession.LeaguesUserInfoReceivedEventHandler(this.OnLeaguesUserInfoResponse);
            }
        }

        /// <summary>
        /// A disabled feature returns before anything is subscribed. If related features are not
        /// initialized, the configuration request and the table-event subscriptions are skipped,
        /// but the Smartfox session hook below is still installed.
        /// </summary>
        protected override void Init()
        {
            if (!this.IsEnabled())
            {
                return;
            }

            this.isDirty = true;
            if (this.IsRelatedFeaturesInitialized())
            {
                this.InitEndOfTournamentModal();
                // HandleSuccess and HandleFailure are the overrides further down; the table events
                // are subscribed only after the request is sent.
                new GetLeaguesConfigurationRequest().Send(null, HandleSuccess, HandleFailure);
                TableState.TournamentOver += this.OnTournamentOver;
                TableState.UserLevelledUp += this.OnUserLevelledUp;
            }

            // After subscribing, the handler is called once with the current session, so
            // registration takes effect at once instead of waiting for the next session change.
            SmartfoxConnectionManager.Instance.newActiveSession += this.OnNewSmartfoxSession;
            this.OnNewSmartfoxSession(null, SmartfoxConnectionManager.Instance.activeSession);
        }

        /// <summary>
        /// Moves the leagues user-info registration from the old session to the new one. A null new
        /// session only unregisters the old one, and a session that is not a PokerSession is
        /// skipped.
        /// </summary>
        private void OnNewSmartfoxSession(SmartfoxSession oldSession, SmartfoxSession newSession)
        {
            if (oldSession != null)
            {
                PokerSession oldPokerSession = oldSession as PokerSession;
                this.UnregisterForLeaguesUserInfo(oldPokerSession);
            }

            if (newSession == null)
            {
                return;
            }

            PokerSession newPokerSession = newSession as PokerSession;
            // The new session is unregistered before registering again, so calling this twice with
            // the same session does not register twice. Registration also waits until CasinoApp
            // has a user.
            this.UnregisterForLeaguesUserInfo(newPokerSession);
            if (newPokerSession != null && CasinoApp.Instance.user != null)
            {
                newPokerSession.RegisterForUserInformationWithLeagues();
            }
        }

        /// <summary>
        /// With no configuration, the status becomes BackendFeaturesNotInitialized and
        /// initialization finishes with false.
        /// </summary>
        protected override void HandleFailure(AjaxResponse response)
        {
            this.currentUserStatus = LeaguesFeature.UserStatus.BackendFeaturesNotInitialized;
            this.latestError = LeaguesFeature.Error.LeaguesRelatedFeaturesNotInitialized;
            this.FinishInitialization(false);
        }

        /// <summary>
        /// Parses the configuration reply. Each top-level section is optional, and a missing one is
        /// only logged, so the fields it would fill keep their earlier values.
        /// </summary>
        protected override void HandleSuccess(AjaxResponse response)
        {
            Log.Debug(LogFilter.Events, string.Concat("GetLeaguesConfig ajax response - ", response.responseData.ToJson()));
            CheckableDictionary responseData = response.GetData() as CheckableDictionary;
            if (responseData.ContainsKey("s_d"))
            {
                this.ParseSeasonDetails(responseData.GetObject<CheckableDictionary>("s_d"));
            }
            else
            {
                Log.Error("seasonDetails key not found in the response");
            }

            if (responseData.ContainsKey("a_r_l"))
            {
                this.ParseRateLimitData(responseData.GetObject<CheckableDictionary>("a_r_l"));
            }
            else
            {
                Log.Error("rateLimits key not found in the response");
            }

            // The cast gives back the same dictionary as responseData, so "t", "l_t", "n_u_e" and
            // "pstc" are top-level keys of the reply too.
            CheckableDictionary leaguesData = responseData as CheckableDictionary;
            if (leaguesData.ContainsKey("t"))
            {
                CheckableDictionary tierConfig = leaguesData.GetObject<CheckableDictionary>("t");
                if (tierConfig.ContainsKey("t"))
                {
                    // Only the first element of the tier-config array is read as the current
                    // season's data; further elements are ignored.
                    CheckableDictionary currentSeasonData = tierConfig.GetArrayList("t")[0] as CheckableDictionary;
                    if (currentSeasonData.ContainsKey("t"))
                    {
                        // LeaguesSubTierData.Init fills shared static state, so subTiers is read
                        // straight after its own Init call, before the previous-season Init calls
                        // below feed it other data.
                        LeaguesSubTierData.Init(currentSeasonData.GetArrayList("t"));
                        this.subTiers = LeaguesSubTierData.subTiers;
                    }
                    else
                    {
                        Log.Error("error parsing current season data. sub_tier_jsons key not found in currentSeasonData dictionary");
                    }

                    // This "pstc" sits inside the current season's data and sets
                    // previousSeasonSubTiers; the top-level "pstc" further down is read separately
                    // for the elite count.
                    if (currentSeasonData.ContainsKey("pstc"))
                    {
                        CheckableDictionary previousSeasonConfig = currentSeasonData.GetObject<CheckableDictionary>("pstc");
                        LeaguesSubTierData.Init(previousSeasonConfig.GetArrayList("t"));
                        this.previousSeasonSubTiers = LeaguesSubTierData.subTiers;
                    }
                    else
                    {
                        Log.Error("error parsing previous season data. sub_tier_jsons key not found in PREVIOUS_SEASON_TIER_CONFIG dictionary");
                    }
                }
                else
                {
                    Log.Error("error parsing season data. t (sub_tier_config) key not found in LEAGUES_DATA dictionary");
                }
            }
            else
            {
                Log.Error("leagues data key not found in the response");
            }

            if (responseData.ContainsKey("s_i_r"))
            {
                // The rewards map is rebuilt from scratch on every configuration reply, and
                // entries whose value is not a dictionary are skipped.
                this.intervalRewards = new Dictionary<string, Rewards>();
                foreach (KeyValuePair<string, object> keyValuePair in responseData.GetObject<CheckableDictionary>("s_i_r"))
                {
                    if (!(keyValuePair.Value is CheckableDictionary))
                    {
                        continue;
                    }

                    Rewards rewards = new Rewards((CheckableDictionary)keyValuePair.Value);
                    this.intervalRewards.Add(keyValuePair.Key, rewards);
                }
            }
            else
            {
                Log.Error("lastSeasonXPBonus key not found in the response");
            }

            if (responseData.ContainsKey("s_r"))
            {
                CheckableDictionary seasonRewardsData = responseData.GetObject<CheckableDictionary>("s_r");
                // This replaces the season object built from the top-level "s_d" in
                // ParseSeasonDetails with one built from the "s_d" inside "s_r". interval is not
                // rebuilt from the replacement.
                this.season = new LeaguesSeasonData(seasonRewardsData.GetObject<CheckableDictionary>("s_d"));
                this.season.ParseSeasonSweepstakesRewards(seasonRewardsData.GetObject<CheckableDictionary>("s_r"));
                this.seasonRewards = new Rewards(seasonRewardsData.GetObject<CheckableDictionary>("c_r"), seasonRewardsData.GetObject<CheckableDictionary>("g_r"), seasonRewardsData.GetObject<CheckableDictionary>("g_r_m"), seasonRewardsData.GetObject<CheckableDictionary>("d_r"), seasonRewardsData.GetObject<CheckableDictionary>("s_r"));
            }
            else
            {
                Log.Warning("seasonRewards key not found in response");
            }

            if (leaguesData.ContainsKey("l_t"))
            {
                this.legalFinePrintBySeasonId = leaguesData.GetObject<CheckableDictionary>("l_t");
            }

            if (leaguesData.ContainsKey("n_u_e"))
            {
                this.eliteUserCount = Convert.ToInt32(leaguesData.GetObject("n_u_e"));
            }

            if (leaguesData.ContainsKey("pstc"))
            {
                CheckableDictionary previousSeasonTierConfig = leaguesData.GetObject<CheckableDictionary>("pstc");
                if (previousSeasonTierConfig.ContainsKey("t"))
                {
                    LeaguesSubTierData.Init(previousSeasonTierConfig.GetArrayList("t"));
                    // The elite count comes from the last sub-tier in the list; with six
                    // sub-tiers, index 5 is read.
                    this.previousSeasonEliteUserCount = LeaguesSubTierData.subTiers[LeaguesSubTierData.subTiers.Count - 1].eliteUsers;
                }
                else
                {
                    Log.Error("sub_tier_jsons key not found in GetLeaguesConfigResponse");
                }
            }

            if (responseData.ContainsKey("l_n"))
            {
                this.ParseLocalNotificationConfigData(responseData.GetObject<CheckableDictionary>("l_n"));
            }

            if (responseData.ContainsKey("b_i_f_l"))
            {
                this.showFriendLeaderboardDuringBufferInterval = responseData.GetObject<bool>("b_i_f_l", false);
            }

            if (responseData.ContainsKey("nif"))
            {
                // Passes the new-interval signal on to LeaguesNewIntervalManager; a missing or
                // non-bool value reads as false.
                this.LeaguesNewIntervalManager.ReceivedNewIntervalSignal = responseData.GetObject<bool>("nif", false);
            }

            // These two calls always run, even when several sections above were missing.
            this.ParseEndOfSeason(responseData);
            this.OnConfigurationLoaded();
        }

        /// <summary>
        /// Detaches and clears the failed request, then retries after (1 − r) × backoff, with r
        /// drawn from 0.5–0.6. For a backoff of 60 seconds the wait falls between 24 and 30
        /// seconds.
        /// </summary>
        private void HandleFailedGetBucketResponse(AjaxResponse response)
        {
            this.currentGetBucketRequest.OnDone -= new AjaxResponseHandler(this.HandleSuccessfulGetBucketResponse);
            this.currentGetBucketRequest.OnFailed -= new AjaxResponseHandler(this.HandleFailedGetBucketResponse);
            this.currentGetBucketRequest = null;
            CasinoApp.Instance.features.StartCoroutine(this.RetryGetBucketAfterDelay((1f - UnityEngine.Random.Range(0.5f, 0.6f)) * this.rateLimits.backoffTimeInSeconds));
        }

        /// <summary>
        /// Handles a bucket reply. Its user info ("isMe") must carry both "flag" and "error";
        /// otherwise the reply is dropped and isUpdateInProgress is cleared. The negative-flag
        /// branches return without touching isUpdateInProgress.
        /// </summary>
        private void HandleSuccessfulGetBucketResponse(AjaxResponse response)
        {
            LeaguesFeature.Flag flag;
            LeaguesFeature.UserStatus userStatus;
            this.currentGetBucketRequest.OnDone -= new AjaxResponseHandler(this.HandleSuccessfulGetBucketResponse);
            this.currentGetBucketRequest.OnFailed -= new AjaxResponseHandler(this.HandleFailedGetBucketResponse);
            this.currentGetBucketRequest = null;
            CheckableDictionary responseData = response.GetData() as CheckableDictionary;
            if (!responseData.ContainsKey("isMe"))
            {
                Log.Error("LeaguesUserInfo key not found in the response");
                this.isUpdateInProgress = false;
                return;
            }

            CheckableDictionary userInfo = responseData.GetObject<CheckableDictionary>("isMe");
            if (!userInfo.ContainsKey("flag"))
            {
                Log.Error("error parsing user info - flag key missing from leaguesUserInfo dictionary");
                this.isUpdateInProgress = false;
                return;
            }

            if (!userInfo.ContainsKey("error"))
            {
                Log.Error("error parsing user info - error key missing from leaguesUserInfo dictionary");
                this.isUpdateInProgress = false;
                return;
            }

            if (responseData.ContainsKey("a_r_l"))
            {
                this.ParseRateLimitData(responseData.GetObject<CheckableDictionary>("a_r_l"));
            }

            // oldRank is first taken from the first element of the "n" array. SetBucketData later
            // overwrites it with the user's ranking whenever the bucket contains the user.
            this.oldRank = Convert.ToInt32(responseData.GetObject<ArrayList>("n")[0]);
            if (responseData.ContainsKey("target_tier"))
            {
                this.targetTier = Convert.ToInt32(responseData.GetObject("target_tier"));
            }

            // Each early branch below sets a status and starts a coroutine that waits or retries;
            // the bucket and rate limits are not updated from the reply in those cases.
            int flagValue = Convert.ToInt32(userInfo.GetObject("flag"));
            if (flagValue == (int)LeaguesFeature.Flag.IsNewUser)
            {
                Log.Info("dev_reasoner Server returning isNewUser for endpoint getBucket");
                this.currentUserStatus = LeaguesFeature.UserStatus.IsNewUser;
                CasinoApp.Instance.features.StartCoroutine(this.RetryForNewUserAfterDelay((1f - UnityEngine.Random.Range(0.5f, 0.6f)) * this.rateLimits.backoffTimeInSeconds));
                return;
            }

            if (flagValue == (int)LeaguesFeature.Flag.CalculatingUserTier)
            {
                Log.Info("dev_reasoner Server returning CalculatingUserTier for endpoint getBucket");
                this.currentUserStatus = LeaguesFeature.UserStatus.CalculatingUserTier;
                CasinoApp.Instance.features.StartCoroutine(this.WaitForTierCalculation());
                return;
            }

            if (flagValue == (int)LeaguesFeature.Flag.NeedToPlayAHand)
            {
                // Clearing hasSentPlayAHandUpdate lets the next finished hand send a new
                // play-a-hand update. The season points are kept so they can be shown while the
                // user still needs to play.
                this.hasSentPlayAHandUpdate = false;
                this.seasonLeaguesPoints = Convert.ToUInt64(userInfo.GetObject("lp"));
                this.currentUserStatus = LeaguesFeature.UserStatus.NeedToPlayAHand;
                CasinoApp.Instance.features.StartCoroutine(this.RetryForPlayAHandAfterDelay((1f - UnityEngine.Random.Range(0.5f, 0.6f)) * this.rateLimits.backoffTimeInSeconds));
                return;
            }

            if (flagValue == (int)LeaguesFeature.Flag.InPostseason)
            {
                Log.Info("dev_reasoner Server returning InPostseason for endpoint getBucket");
                // In postseason the user info is parsed as season performance rather than season
                // progress.
                this.seasonPerformance = this.ParseSeasonProgress(userInfo);
                this.currentUserStatus = LeaguesFeature.UserStatus.InPostseason;
                CasinoApp.Instance.features.StartCoroutine(this.WaitForPostseasonEnd());
                return;
            }

            if (flagValue == (int)LeaguesFeature.Flag.UserOptedOut)
            {
                Log.Info("dev_reasoner Server returning UserOptedOut for endpoint getBucket");
                this.currentUserStatus = LeaguesFeature.UserStatus.UserOptedOut;
                CasinoApp.Instance.features.StartCoroutine(this.HandleOptedOutUser());
                return;
            }

            if (responseData.ContainsKey("bs"))
            {
                this.maxBucketSize = Convert.ToInt32(responseData.GetObject("bs"));
            }
            else
            {
                Log.Error("maxBucketSize key not found in the response");
            }

            // Only 1 and 0 are accepted at this point. For example, flag 0 with error −7 gives
            // UserLevelTooLow, and flag 1 with error 0 gives PlacedInTier.
            if (flagValue == (int)LeaguesFeature.Flag.PlacedInTier)
            {
                flag = LeaguesFeature.Flag.PlacedInTier;
            }
            else if (flagValue == (int)LeaguesFeature.Flag.NeedMoreInfo)
            {
                flag = LeaguesFeature.Flag.NeedMoreInfo;
            }
            else
            {
                Log.Error("error parsing user info - flag has unknown value");
                this.isUpdateInProgress = false;
                return;
            }

            LeaguesFeature.Error error = (LeaguesFeature.Error)Convert.ToInt32(userInfo.GetObject("error"));
            if (error != LeaguesFeature.Error.UserLevelTooLow)
            {
                if (flag == LeaguesFeature.Flag.PlacedInTier)
                {
                    userStatus = LeaguesFeature.UserStatus.PlacedInTier;
                }
                else
                {
                    userStatus = LeaguesFeature.UserStatus.NeedMoreInfo;
                }
            }
            else
            {
                userStatus = LeaguesFeature.UserStatus.UserLevelTooLow;
            }

            // A fresh leaderboard has no user, so on the first reply SetBucketData leaves
            // bucketRankDelta unchanged.
            if (this.bucketLeaderboard == null)
            {
                this.bucketLeaderboard = new LeaguesLeaderboard();
            }

            CheckableDictionary bucketData = responseData.GetObject<CheckableDictionary>("bucket");
            this.SetBucketData(bucketData);
            // User details are parsed only when the server reported no error.
            if (error == LeaguesFeature.Error.None)
            {
                this.ParseUserInfo(userInfo, flagValue);
            }

            // The status is assigned last, so UserStatusChanged handlers already see the new
            // bucket leaderboard and user info.
            this.currentUserStatus = userStatus;
            this.isUpdateInProgress = false;
        }

        private void HandleFailedFriendsLeaderboardResponse(AjaxResponse response)
        {
            this.currentGetFriendsLbRequest.OnDone -= new AjaxResponseHandler(this.HandleSuccessfulFriendsLeaderboardResponse);
            this.currentGetFriendsLbRequest.OnFailed -= new AjaxResponseHandler(this.HandleFailedFriendsLeaderboardResponse);
            this.currentGetFriendsLbRequest = null;
            // Same randomized retry delay as the bucket endpoint: 40–50% of the backoff time.
            CasinoApp.Instance.features.StartCoroutine(this.RetryGetFriendsLeaderboardAfterDelay((1f - UnityEngine.Random.Range(0.5f, 0.6f)) * this.rateLimits.backoffTimeInSeconds));
        }

        private void HandleSuccessfulFriendsLeaderboardResponse(AjaxResponse response)
        {
            this.currentGetFriendsLbRequest.OnDone -= new AjaxResponseHandler(this.HandleSuccessfulFriendsLeaderboardResponse);
            this.currentGetFriendsLbRequest.OnFailed -= new AjaxResponseHandler(this.HandleFailedFriendsLeaderboardResponse);
            this.currentGetFriendsLbRequest = null;
            CheckableDictionary leaderboardData = response.GetData() as CheckableDictionary;
            if (this.friendsLeaderboard == null)
            {
                this.friendsLeaderboard = new LeaguesLeaderboard();
            }

            // SetFriendsLeaderboardData ignores an empty or null payload, leaving the previous or
            // empty leaderboard, but isUpdateInProgress is still cleared.
            this.SetFriendsLeaderboardData(leaderboardData);
            this.isUpdateInProgress = false;
        }

        /// <summary>
        /// Only one opt-in/out request may be in flight; a call made while one is pending returns
        /// without sending and without keeping the new callback.
        /// </summary>
        public void OptInOut(bool state, AjaxResponseHandler optInOutHandler)
        {
            if (this.optInOutRequest != null)
            {
                Log.Info("optInOut() That was fast. We are in the middle of opting in or out. Ignoring.");
                return;
            }

            this.optInOutRequest = new SweepstakesOptInOutRequest(state ? "in" : "out");
            this.optInOutRequest.OnDone += new AjaxResponseHandler(this.HandleOptInOutResponse);
            this.optInOutRequest.OnFailed += new AjaxResponseHandler(this.HandleOptInOutResponse);
            this.optInOutHandler = optInOutHandler;
            if (this.optInOutHandler != null)
            {
                this.optInOutRequest.OnDone += this.optInOutHandler;
                this.optInOutRequest.OnFailed += this.optInOutHandler;
            }

            // HandleOptInOutResponse is attached through the events and also given to Send as both
            // the success and failure callback; it unhooks the event subscriptions and clears the
            // request.
            this.optInOutRequest.Send(null, this.HandleOptInOutResponse, this.HandleOptInOutResponse);
        }

        /// <summary>
        /// Safe to call when no request is pending: the callback is then only forgotten.
        /// </summary>
        public void ResetOptInOutHandler()
        {
            if (this.optInOutRequest != null && this.optInOutHandler != null)
            {
                this.optInOutRequest.OnDone -= this.optInOutHandler;
                this.optInOutRequest.OnFailed -= this.optInOutHandler;
            }

            this.optInOutHandler = null;
        }

        private void HandleOptInOutResponse(AjaxResponse response)
        {
            this.optInOutRequest.OnDone -= new AjaxResponseHandler(this.HandleOptInOutResponse);
            this.optInOutRequest.OnFailed -= new AjaxResponseHandler(this.HandleOptInOutResponse);
            this.optInOutRequest = null;
            // On failure the error is logged and the caller's stored callback is not called from
            // here; on success it receives the response.
            if (!response.success)
            {
                Log.Error("Failed to opt in / oput. ERROR = " + response.code);
                return;
            }

            if (this.optInOutHandler != null)
            {
                this.optInOutHandler(response);
            }
        }

        /// <summary>
        /// Stores the current interval and season only while the user is in postseason; in any
        /// other status the stored values stay unchanged.
        /// </summary>
        public void UpdateLastViewedInterval()
        {
            if (this.currentUserStatus != LeaguesFeature.UserStatus.InPostseason)
            {
                Log.Info("Ignore updating lastseeninterval if users are not in postseason.");
                return;
            }

            Log.Info(string.Concat(new string[] { "Will override last viewed interval ", LeaguesFeature.saveLastSeenInterval.ToString(), " with current interval ", this.season.currentInterval.ToString(), " for season ", this.season.seasonId.ToString() }));
            LeaguesFeature.saveLastSeenInterval = this.season.currentInterval;
            LeaguesFeature.saveLastSeasonForInterval = this.season.seasonId;
        }

        /// <summary>
        /// Saves only for IsNewUser or InPostseason, the same two statuses under which
        /// RestoreLastViewedSeasonPerformanceId copies the saved ID back.
        /// </summary>
        public void UpdateLastViewedSeasonPerformanceId()
        {
            if (this.currentUserStatus == LeaguesFeature.UserStatus.IsNewUser || this.currentUserStatus == LeaguesFeature.UserStatus.InPostseason)
            {
                LeaguesPlayerPrefs.SaveLastViewedSeasonPerformanceId(this.seasonPerformanceId);
            }
        }

        public void ScheduleSwitchToCalculatingState()
        {
            if (this.hasScheduledCalculatingStateSwitchover)
            {
                return;
            }

            this.hasScheduledCalculatingStateSwitchover = true;
            // Queues a one-shot call to SwitchToCalculatingState after the given delay; the guard
            // flag above keeps it to a single queued task.
            Scheduling.AddNonRepeatingDelayedTask(this, new Scheduling.NonRepeatingDelayedTaskHandler(this.SwitchToCalculatingState), 600000f);
        }

        /// <summary>
        /// Always clears hasSentPlayAHandUpdate, then detaches and nulls the request for the
        /// endpoint named, if one is pending.
        /// </summary>
        private void CompleteEndpointUpdate(LeaguesFeature.LeaguesEndpoint endpointComplete)
        {
            this.hasSentPlayAHandUpdate = false;
            if (endpointComplete == LeaguesFeature.LeaguesEndpoint.GetBucket && this.currentGetBucketRequest != null)
            {
                this.currentGetBucketRequest.OnDone -= new AjaxResponseHandler(this.HandleSuccessfulGetBucketResponse);
                this.currentGetBucketRequest.OnFailed -= new AjaxResponseHandler(this.HandleFailedGetBucketResponse);
                this.currentGetBucketRequest = null;
                return;
            }

            if (endpointComplete == LeaguesFeature.LeaguesEndpoint.GetFriendsLB && this.currentGetFriendsLbRequest != null)
            {
                this.currentGetFriendsLbRequest.OnDone -= new AjaxResponseHandler(this.HandleSuccessfulFriendsLeaderboardResponse);
                this.currentGetFriendsLbRequest.OnFailed -= new AjaxResponseHandler(this.HandleFailedFriendsLeaderboardResponse);
                this.currentGetFriendsLbRequest = null;
            }
        }

        /// <summary>
        /// Runs once per registration and only while the feature is enabled. It adds the feature to
        /// the minimum MTT tournament, if one exists, and subscribes to "local_hand_finished". The
        /// periodic task is added only during a buffer interval or a user-season interval.
        /// </summary>
        private void TurnOnUpdateListeners()
        {
            if (!this.hasRegisteredForUpdates && this.IsEnabled())
            {
                this.hasRegisteredForUpdates = true;
                PokerTournament minMtt = Scheduling.MinMtt as PokerTournament;
                if (minMtt != null)
                {
                    minMtt.AddToLeaguesTournament();
                }

                if (this.IsInBufferInterval() || this.IsUserSeasonInterval())
                {
                    Log.Info("dev_scheduler Leagues adding to idling scheduler");
                    Scheduling.CheckTask(this, new Scheduling.TaskHandler(this.PeriodicUpdate), 180000f, true, Scheduling.StartupDelay.Zero);
                }

                ArgEvent.Subscribe("local_hand_finished", new ArgEvent.Handler(this.UpdateAtEndOfHand));
            }
        }

        /// <summary>
        /// Undoes TurnOnUpdateListeners: it stops the periodic task, leaves the leagues tournament,
        /// clears the registration flag and unsubscribes from end-of-hand events.
        /// </summary>
        private void TurnOffUpdateListeners()
        {
            if (this.hasRegisteredForUpdates)
            {
                Scheduling.DestroyTask(this, new Scheduling.NonRepeatingDelayedTaskHandler(this.PeriodicUpdate));
                PokerTournament minMtt = Scheduling.MinMtt as PokerTournament;
                if (minMtt != null)
                {
                    minMtt.RemoveFromLeaguesTournament();
                }

                hasRegisteredForUpdates = false;
                ArgEvent.Unsubscribe("local_hand_finished", new ArgEvent.Handler(UpdateAtEndOfHand));
            }
        }

        /// <summary>
        /// Re-evaluates the periodic task: it is removed when updates were registered but no buffer
        /// or user-season interval is running, and added or checked whenever one is running.
        /// </summary>
        private void CheckStatusForNextUpdate()
        {
            bool shouldUpdate = this.IsInBufferInterval() || this.IsUserSeasonInterval();
            if (this.hasRegisteredForUpdates && !shouldUpdate)
            {
                Log.Info("dev_scheduler Leagues removing from idling scheduler");
                Scheduling.RemoveTask(this, this.PeriodicUpdate, true);
            }
            else if (shouldUpdate)
            {
                Log.Info("dev_scheduler Leagues adding to idling scheduler");
                Scheduling.CheckTask(this, new Scheduling.TaskHandler(this.PeriodicUpdate), 180000f, true, Scheduling.StartupDelay.Zero);
            }
        }

        /// <summary>
        /// lastUpdateReason is forced back to Startup before each periodic request, so a leftover
        /// PlayAHand reason does not carry over; the request itself goes out with reason Periodic.
        /// </summary>
        private void PeriodicUpdate()
        {
            if (this.lastUpdateReason != LeaguesFeature.UpdateReason.Startup)
            {
                Log.Info(string.Concat("dev_reasoner This shouldn't happen because we always mark as initialized and perform the first update before starting periodic updates ", this.lastUpdateReason));
                this.lastUpdateReason = LeaguesFeature.UpdateReason.Startup;
            }

            Log.Info(string.Concat("dev_reasoner calling periodic update. first update always false ", false.ToString()));
            this.RequestUpdate(LeaguesFeature.UpdateReason.Periodic, 0L, false);
        }

        private void OnUserLevelledUp(int level)
        {
            // A new user who reaches a level the season accepts has the reason reset to Startup,
            // which makes the next update a startup-style one.
            if (this.currentUserStatus == LeaguesFeature.UserStatus.IsNewUser && this.season.IsUserLevelValid(level))
            {
                this.lastUpdateReason = LeaguesFeature.UpdateReason.Startup;
            }
        }

        private void OnTournamentOver(int playersLeftInRoom, long chipsWon, long? experienceEarned)
        {
            // Fires only after an end-of-hand update was already sent. It clears the hand
            // timestamps and sends one more play-a-hand update with the last argument false.
            if (this.IsUpdateReasonAppropriateToUpdate(LeaguesFeature.UpdateReason.PlayAHand) && this.hasSentPlayAHandUpdate)
            {
                Log.Info("dev_reasoner this is when the local signifier check stopped reporting if it was necessary to update because the user exited the table, and, when the server style on-play-a-hand check would be reporting. so move the update here");
                this.hasSentPlayAHandUpdate = false;
                this.lastUpdateReason = LeaguesFeature.UpdateReason.PlayAHand;
                LeaguesFeature.endOfHandSinceLastUpdate = 0L;
                LeaguesFeature.handWinSinceLastUpdate = 0L;
                Log.Info(string.Concat("dev_reasoner calling update for play a hand on tournament over. first update always false ", false.ToString()));
                this.RequestUpdate(LeaguesFeature.UpdateReason.PlayAHand, 0L, false);
            }
        }

        /// <summary>
        /// A win by default forces a play-a-hand update without checking hasSentPlayAHandUpdate,
        /// clearing both hand timestamps first; unlike the end-of-hand path, it passes true as the
        /// last argument.
        /// </summary>
        private void OnDefaultWin(PlayerData player, long newTableStack, HashSet<int> potIdsWon)
        {
            this.hasSentPlayAHandUpdate = false;
            this.lastUpdateReason = LeaguesFeature.UpdateReason.PlayAHand;
            LeaguesFeature.endOfHandSinceLastUpdate = 0L;
            LeaguesFeature.handWinSinceLastUpdate = 0L;
            Log.Info(string.Concat("dev_reasoner calling update for play a hand on default win. first update always false ", false.ToString()));
            this.RequestUpdate(LeaguesFeature.UpdateReason.PlayAHand, 0L, true);
        }

        /// <summary>
        /// Same as OnDefaultWin: the hand timestamps are cleared and an update is forced with true
        /// as the last argument.
        /// </summary>
        private void OnHandWon(List<PokerWinner> winners)
        {
            this.hasSentPlayAHandUpdate = false;
            this.lastUpdateReason = LeaguesFeature.UpdateReason.PlayAHand;
            LeaguesFeature.endOfHandSinceLastUpdate = 0L;
            LeaguesFeature.handWinSinceLastUpdate = 0L;
            Log.Info(string.Concat("dev_reasoner calling update for play a hand on win hand state. first update always false ", false.ToString()));
            this.RequestUpdate(LeaguesFeature.UpdateReason.PlayAHand, 0L, true);
        }

        private void UpdateAtEndOfHand(bool didUserWin, long userChipsWon)
        {
            // Only the first finished hand after a reset sends an update; later hands are ignored
            // until hasSentPlayAHandUpdate is cleared.
            if (this.IsUpdateReasonAppropriateToUpdate(LeaguesFeature.UpdateReason.PlayAHand) && !this.hasSentPlayAHandUpdate)
            {
                this.hasSentPlayAHandUpdate = true;
                Log.Info(string.Concat(new string[] { "dev_reasoner calling update for play a hand on end of hand. didUserWin=", didUserWin.ToString(), " userChipsWon=", userChipsWon.ToString() }));
                // Whole seconds since startup, truncated: 1234.7 becomes 1234.
                LeaguesFeature.endOfHandSinceLastUpdate = (long)UnityEngine.Time.realtimeSinceStartup;
                LeaguesFeature.handWinSinceLastUpdate = 0L;
                this.RequestUpdate(LeaguesFeature.UpdateReason.PlayAHand, 0L, false);
                if (didUserWin)
                {
                    // handWinSinceLastUpdate is set only after RequestUpdate has run, so that
                    // request saw 0; the delayed follow-up is the one that sees the win time.
                    LeaguesFeature.handWinSinceLastUpdate = LeaguesFeature.endOfHandSinceLastUpdate;
                    CasinoApp.Instance.features.StartCoroutine(this.UpdateAfterHandWon(DefaultHandWonUpdateDelayInSeconds));
                }
            }
        }

        /// <summary>
        /// Make a request for the rules text of the given season or retrieve the cached response if already exists.
        /// </summary>
        /// <param name="seasonId">
        /// Season ID for the desired rules text.
        /// </param>
        /// <param name="callback">
        /// Callback to receive the given text. May not be null.
        /// </param>
        public void RequestSweepstakesRulesText(int seasonId, LeaguesFeature.SweepstakesRulesCallback callback)
        {
            // Three cases: cached text is handed to the callback at once; a season already being
            // fetched gets the callback appended; otherwise a request is sent and the callback
            // becomes the first waiter.
            if (this.sweepstakesRulesBySeasonId.ContainsKey(seasonId))
            {
                if (callback != null)
                {
                    callback(this.sweepstakesRulesBySeasonId[seasonId]);
                }
            }
            else if (this.inProgressSweepstakesRequests.ContainsKey(seasonId))
            {
                this.inProgressSweepstakesRequests[seasonId] += new LeaguesFeature.SweepstakesRulesCallback(callback);
            }
            else
            {
                this.inProgressSweepstakesRequests[seasonId] = new LeaguesFeature.SweepstakesRulesCallback(callback);
                // A failed request removes the season's waiters without calling them, so the next
                // call for that season sends a fresh request.
                new GetSweepstakesRulesRequest(UserData.Instance.zid, seasonId).Send(null, HandleSuccessfulSweepstakesRulesRequest, delegate(AjaxResponse response)
                {
                    this.inProgressSweepstakesRequests.Remove(seasonId);
                    this.HandleFailedSweepstakesRulesRequest(response);
                });
            }
        }

        /// <summary>
        /// Remove callback from the in progress requests dictionary, if it contains seasonId.
        /// </summary>
        public void RemoveSweepstakesRulesRequest(int seasonId, LeaguesFeature.SweepstakesRulesCallback callback)
        {
            // Unhooks one waiter and drops the season entry once no waiters are left. For example,
            // A+B minus A leaves B, and minus B leaves null, so the key is removed. A reply that
            // arrives afterwards then skips that season and does not cache its text.
            if (this.inProgressSweepstakesRequests.ContainsKey(seasonId))
            {
                this.inProgressSweepstakesRequests[seasonId] -= new LeaguesFeature.SweepstakesRulesCallback(callback);
                if (this.inProgressSweepstakesRequests[seasonId] == null)
                {
                    this.inProgressSweepstakesRequests.Remove(seasonId);
                }
            }
        }

        private void HandleFailedSweepstakesRulesRequest(AjaxResponse response)
        {
            Log.Error(string.Concat("Failed to successfully fetch Sweepstakes Rules ajax request ( ", response.ToString(), " ), do nothing "));
        }

        private void HandleSuccessfulSweepstakesRulesRequest(AjaxResponse response)
        {
            CheckableDictionary data = response.GetData() as CheckableDictionary;
            // An empty reply leaves every pending entry in place, so later calls for those seasons
            // keep appending to requests that are no longer running.
            if (data.Keys.Count == 0)
            {
                Log.Error(string.Concat("Successfully fetched sweepstakes rules, but got an empty result. ", response.ToString()));
                return;
            }

            // Each key is a season ID as text. Seasons nobody is waiting for, and blank texts, are
            // neither cached nor delivered.
            foreach (string seasonKey in data.Keys)
            {
                int seasonId = Convert.ToInt32(seasonKey);
                string rulesText = data.GetObject(seasonKey) as string;
                if (!this.inProgressSweepstakesRequests.ContainsKey(seasonId) || string.IsNullOrWhiteSpace(rulesText))
                {
                    continue;
                }

                if (this.sweepstakesRulesBySeasonId.ContainsKey(seasonId))
                {
                    this.sweepstakesRulesBySeasonId[seasonId] = rulesText;
                }
                else
                {
                    this.sweepstakesRulesBySeasonId.Add(seasonId, rulesText);
                }

                if (this.inProgressSweepstakesRequests[seasonId] == null)
                {
                    continue;
                }

                this.inProgressSweepstakesRequests[seasonId](rulesText);
            }

            // All pending entries are cleared, including seasons that were absent from this reply;
            // their callbacks are dropped without being called.
            this.inProgressSweepstakesRequests.Clear();
        }

        /// <summary>
        /// Builds a new leaderboard from the bucket's player dictionaries, keeps the user's ranking
        /// in oldRank, works out the rank delta against the previous leaderboard, swaps the new one
        /// in, and updates the come-back notification flag.
        /// </summary>
        private void SetBucketData(CheckableDictionary bucketData)
        {
            if (bucketData == null || bucketData.Count == 0)
            {
                Log.ErrorOnce("Bucket data isn't populated properly. Ignoring it.");
                return;
            }

            LeaguesLeaderboard leaguesLeaderboard = new LeaguesLeaderboard();
            foreach (string key in bucketData.Keys)
            {
                CheckableDictionary playerData = bucketData.GetObject<CheckableDictionary>(key);
                LeaguesPlayer leaguesPlayer = new LeaguesPlayer(Convert.ToBoolean(playerData.GetObject("isMe")));
                // A profile picture is taken only when the value is a string; otherwise the URL
                // stays null.
                if (playerData.GetObject("p") is string)
                {
                    leaguesPlayer.profilePictureUrl = playerData.GetObject("p") as string;
                }

                leaguesPlayer.firstName = playerData.GetObject("f") as string;
                leaguesPlayer.ranking = Convert.ToUInt32(playerData.GetObject("r"));
                leaguesPlayer.score = Convert.ToUInt64(playerData.GetObject("lp"));
                leaguesPlayer.handsPlayed = Convert.ToUInt32(playerData.GetObject("hp"));
                leaguesPlayer.handsWon = Convert.ToUInt32(playerData.GetObject("hw"));
                // Season progress is used only when it arrives as a double, and Convert rounds
                // half to even, so 12.5 becomes 12; any other type gives 0.
                if (playerData.GetObject("user_season_progress") is double)
                {
                    leaguesPlayer.seasonLeaguesPoints = Convert.ToUInt32(playerData.GetObject("user_season_progress"));
                }
                else
                {
                    leaguesPlayer.seasonLeaguesPoints = 0;
                }

                // If the bucket lists no user, oldRank keeps the value from the "n" array.
                if (leaguesPlayer.isUser)
                {
                    this.oldRank = Convert.ToInt32(leaguesPlayer.ranking);
                }

                leaguesLeaderboard.AddPlayer(leaguesPlayer);
            }

            if (this.bucketLeaderboard != null && this.bucketLeaderboard.user != null)
            {
                // At this point oldRank holds the new ranking and bucketLeaderboard still holds
                // the previous one, so a move from rank 5 to rank 3 gives 3 − 5 = −2.
                this.bucketRankDelta = this.oldRank - (int)this.bucketLeaderboard.user.ranking;
            }

            this.bucketLeaderboard = leaguesLeaderboard;
            if (this.BucketLeaderboardChanged != null)
            {
                this.BucketLeaderboardChanged();
            }

            if (this.currentUserStatus != LeaguesFeature.UserStatus.IsNewUser)
            {
                // The stored rank defaults to NoRank (−1), which never equals an unsigned ranking,
                // so the flag is reset with false until a rank has been stored. When the stored
                // rank equals the current ranking, it is reset with true.
                if (UnityEngine.PlayerPrefs.GetInt("lastDisplayedLeaguesBucketRank", LeaguesFeature.NoRank) != this.bucketLeaderboard.user.ranking)
                {
                    LeaguesPlayerPrefs.ResetHasEnabledComeBackNotification(false);
                    return;
                }

                LeaguesPlayerPrefs.ResetHasEnabledComeBackNotification(true);
            }
        }

        /// <summary>
        /// Builds the season from the details and keeps an interval only during the regular season
        /// with a positive current interval. In preseason or postseason interval keeps its previous
        /// value; for an interval of 0 or less it becomes null.
        /// </summary>
        private void ParseSeasonDetails(CheckableDictionary data)
        {
            this.season = new LeaguesSeasonData(data);
            if (this.season.isPreseason || this.season.isPostseason)
            {
                return;
            }

            if (this.season.currentInterval > 0)
            {
                this.interval = new LeaguesInterval(this.season.currentInterval, this.season.currentIntervalStart, this.season.currentIntervalEnd, (ulong)this.season.currentIntervalTimeRemainingInSeconds);
                return;
            }

            this.interval = null;
        }

        /// <summary>
        /// Replaces rateLimits with a new object on every call, so any multiplier applied earlier
        /// by IncreaseRateLimits is lost.
        /// </summary>
        private void ParseRateLimitData(CheckableDictionary data)
        {
            this.rateLimits = new LeaguesRateLimitData();
            this.rateLimits.minimumWaitTimeInSeconds = Convert.ToInt32(data.GetObject("m_w_t"));
            this.rateLimits.maximumWaitTimeInSeconds = Convert.ToInt32(data.GetObject("x_w_t"));
            this.rateLimits.backoffTimeInSeconds = Convert.ToInt32(data.GetObject("b_w_t"));
            this.rateLimits.hardCapTimeInSeconds = Convert.ToInt32(data.GetObject("h_w_t"));
            this.rateLimits.playAHandDelayInSeconds = Convert.ToInt32(data.GetObject("m_p_d"));
            this.rateLimits.handWonDelayInSeconds = Convert.ToInt32(data.GetObject("h_w_d"));
            this.rateLimits.unifiedUpdateTimeInSeconds = Convert.ToInt32(data.GetObject("u_u_t"));
            this.rateLimits.unifiedCheckTimeInSeconds = Convert.ToInt32(data.GetObject("u_c_t"));
        }

        /// <summary>
        /// Like SetBucketData, but it converts every field without type checks and leaves oldRank
        /// and bucketRankDelta alone.
        /// </summary>
        private void SetFriendsLeaderboardData(CheckableDictionary leaderboardData)
        {
            if (leaderboardData == null || leaderboardData.Count == 0)
            {
                Log.ErrorOnce("Friend's leaderboard data isn't populated properly. Ignoring it.");
                return;
            }

            LeaguesLeaderboard leaguesLeaderboard = new LeaguesLeaderboard();
            foreach (string key in leaderboardData.Keys)
            {
                CheckableDictionary playerData = leaderboardData.GetObject<CheckableDictionary>(key);
                LeaguesPlayer leaguesPlayer = new LeaguesPlayer(Convert.ToBoolean(playerData.GetObject("isMe")));
                leaguesPlayer.profilePictureUrl = playerData.GetObject("p") as string;
                leaguesPlayer.firstName = playerData.GetObject("f") as string;
                leaguesPlayer.ranking = Convert.ToUInt32(playerData.GetObject("r"));
                leaguesPlayer.score = Convert.ToUInt64(playerData.GetObject("lp"));
                leaguesPlayer.handsPlayed = Convert.ToUInt32(playerData.GetObject("hp"));
                leaguesPlayer.handsWon = Convert.ToUInt32(playerData.GetObject("hw"));
                leaguesPlayer.seasonLeaguesPoints = Convert.ToUInt32(playerData.GetObject("user_season_progress"));
                leaguesLeaderboard.AddPlayer(leaguesPlayer);
            }

            this.friendsLeaderboard = leaguesLeaderboard;
            if (this.FriendLeaderboardChanged != null)
            {
                this.FriendLeaderboardChanged();
            }
        }

        public void ParseLocalNotificationConfigData(CheckableDictionary configDictionary)
        {
            // The whole config is reparsed only when "z" differs from the stored value. The stored
            // value is updated before the enabled check, so a disabled config is not looked at
            // again until "z" changes.
            if (LeaguesFeature.localNotifConfigHash != configDictionary.GetObject("z"))
            {
                LeaguesFeature.localNotifConfigHash = configDictionary.GetObject("z");
                // When notifications are disabled, the method returns without scheduling, and the
                // fields parsed from earlier configs are left as they were.
                if (!configDictionary.GetObject<bool>("e", true))
                {
                    Log.Info("dev_notifications Notifications are disabled in the config");
                    return;
                }

                if (configDictionary.ContainsKey("ei"))
                {
                    this.ParseEndOfIntervalConfigData(configDictionary.GetObject<CheckableDictionary>("ei"));
                }

                if (configDictionary.ContainsKey("es"))
                {
                    this.ParseEndOfSeasonConfigData(configDictionary.GetObject<CheckableDictionary>("es"));
                }

                if (configDictionary.ContainsKey("mw"))
                {
                    this.ParseMidWeekConfigData(configDictionary.GetObject<CheckableDictionary>("mw"));
                }

                if (configDictionary.ContainsKey("cb"))
                {
                    this.ParseComeBackConfigData(configDictionary.GetObject<CheckableDictionary>("cb"));
                }

                // Scheduling runs after all four sections are parsed, so it sees every new setting
                // together.
                this.ScheduleLocalNotifications(LeaguesFeature.UpdateReason.Startup);
            }
        }

        /// <summary>
        /// Defaults when keys are absent: disabled, 3 hours before, and a 600-second threshold.
        /// Convert rounds half to even, so 600.5 gives 600.
        /// </summary>
        private void ParseEndOfIntervalConfigData(CheckableDictionary endOfIntervalConfigDictionary)
        {
            this.isEndOfIntervalNotificationEnabled = endOfIntervalConfigDictionary.GetObject<bool>("e", false);
            this.endOfIntervalNotifHoursBefore = Convert.ToDouble(endOfIntervalConfigDictionary.GetObject<float>("hb", 3f));
            this.endOfIntervalNotifThresholdInSeconds = Convert.ToInt64(endOfIntervalConfigDictionary.GetObject<float>("t", 600f));
        }

        /// <summary>
        /// Defaults: disabled, and 1 day after.
        /// </summary>
        private void ParseEndOfSeasonConfigData(CheckableDictionary endOfSeasonConfigDictionary)
        {
            this.isEndOfSeasonNotificationEnabled = endOfSeasonConfigDictionary.GetObject<bool>("e", false);
            this.endOfSeasonNotifDaysAfter = Convert.ToDouble(endOfSeasonConfigDictionary.GetObject<float>("da", 1f));
        }

        /// <summary>
        /// The hour is truncated (12.9 becomes 12). The day index maps onto DayOfWeek, which counts
        /// from Sunday = 0, so the default of 4 is Thursday.
        /// </summary>
        private void ParseMidWeekConfigData(CheckableDictionary midWeekConfigDictionary)
        {
            this.isMidWeekNotificationEnabled = midWeekConfigDictionary.GetObject<bool>("e", false);
            this.midWeekNotifHourOfDay = (int)midWeekConfigDictionary.GetObject<float>("hd", 12f);
            this.midWeekNotifDayOfWeek = (DayOfWeek)((int)midWeekConfigDictionary.GetObject<float>("dw", 4f));
        }

        /// <summary>
        /// Defaults: disabled, and 4 days from now.
        /// </summary>
        private void ParseComeBackConfigData(CheckableDictionary comeBackConfigDictionary)
        {
            this.isComeBackNotificationEnabled = comeBackConfigDictionary.GetObject<bool>("e", false);
            this.comeBackNotifDaysFromNow = Convert.ToDouble(comeBackConfigDictionary.GetObject<float>("d", 4f));
        }

        /// <summary>
        /// Fire-and-forget: the request is sent with the user's zid and no reply handling.
        /// </summary>
        public void NotifyLeaguesSeasonFtueSeen()
        {
            Log.Info("NotifyLeaguesSeasonFtueSeen");
            NotifyLeaguesFtueSeenRequest notifyLeaguesFtueSeen = new NotifyLeaguesFtueSeenRequest(UserData.Instance.zid);
            notifyLeaguesFtueSeen.Send();
        }

        private void UnregisterForLeaguesUserInfo(PokerSession session)
        {
            if (session == null)
            {
                return;
            }

            session.UnregisterForUserInformationWithLeagues();
        }

        /// <summary>
        /// Each packet gets its own ReportLeaguesUserInfoCommand bound to this feature, called with
        /// false as its second argument.
        /// </summary>
        public void OnLeaguesUserInfoResponse(string commandName, ISmartFoxPacket packet)
        {
            new ReportLeaguesUserInfoCommand(this).OnPacket(packet, false);
        }

        /// <summary>
        /// Multiplies the four wait limits by 10, so a backoff of 60 becomes 600 and the retry
        /// window becomes 240–300 seconds. The delay and unified timings keep their values.
        /// </summary>
        private void IncreaseRateLimits()
        {
            this.rateLimits.minimumWaitTimeInSeconds = this.rateLimits.minimumWaitTimeInSeconds * 10;
            this.rateLimits.maximumWaitTimeInSeconds = this.rateLimits.maximumWaitTimeInSeconds * 10;
            this.rateLimits.backoffTimeInSeconds = this.rateLimits.backoffTimeInSeconds * 10;
            this.rateLimits.hardCapTimeInSeconds = this.rateLimits.hardCapTimeInSeconds * 10;
        }

        private void RestoreLastViewedSeasonPerformanceId()
        {
            // A zero current ID or a zero saved ID counts as nothing to restore.
            if (this.seasonPerformanceId == 0 || LeaguesPlayerPrefs.GetLastViewedSeasonPerformanceId() == 0)
            {
                return;
            }

            this.lastViewedSeasonPerformanceId = LeaguesPlayerPrefs.GetLastViewedSeasonPerformanceId();
            // The saved ID always becomes lastViewedSeasonPerformanceId, but it replaces
            // seasonPerformanceId only for IsNewUser or InPostseason, the statuses under which it
            // was saved.
            if (this.currentUserStatus != LeaguesFeature.UserStatus.IsNewUser && this.currentUserStatus != LeaguesFeature.UserStatus.InPostseason)
            {
                return;
            }

            this.seasonPerformanceId = LeaguesPlayerPrefs.GetLastViewedSeasonPerformanceId();
        }

        /// <summary>
        /// Registers with the active session only when it is a PokerSession; otherwise it does
        /// nothing.
        /// </summary>
        private void RegisterForLeaguesUserInfo()
        {
            PokerSession session = SmartfoxConnectionManager.Instance.activeSession as PokerSession;
            if (session == null)
            {
                return;
            }

            session.RegisterForUserInformationWithLeagues();
        }
    }
}
