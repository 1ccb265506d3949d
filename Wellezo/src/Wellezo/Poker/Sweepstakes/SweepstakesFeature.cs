/*
 * Loads the daily sweepstakes information with one Ajax action and keeps the count-down, prize
 * amount, active flag and rules page. ValidateResponse accepts only a reply that contains
 * "SweepstakesInfo". HandleSuccess reads it with the default count-down and prize, inactive and an
 * empty rules URL as fallbacks, and records the load time that EndTime counts from.
 */
using System;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Network;
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Sweepstakes
{
    [CasinoFeature(Name)]
    public class SweepstakesFeature : AjaxFeature
    {
        public const string Name = "Sweepstakes";
        public const long DefaultCountDownTime = 0x15180L;
        public const long DefaultPrizeAmount = 0xbbc12f80L;
        private const string JsonKey = "SweepstakesInfo";
        private const string DailyEndTimeKey = "daily_end_time";
        private const string PrizeAmountKey = "prize_amount";
        private const string IsActiveKey = "is_active";
        private const string RulesUrlKey = "rules_url";
        private const string Action = "getSweepstakesInfo";
        private long countDownTimeValue;
        private long prizeAmountValue;
        private bool isActiveValue;
        /// <summary>
        /// Local time of the last successful load; until then it is default(DateTime) and
        /// countDownTime is 0, so EndTime is default(DateTime) as well.
        /// </summary>
        private DateTime loadedAt;

        public long countDownTime
        {
            get { return this.countDownTimeValue; }
            private set { this.countDownTimeValue = value; }
        }

        public long prizeAmount
        {
            get { return this.prizeAmountValue; }
            private set { this.prizeAmountValue = value; }
        }

        public bool isActive
        {
            get { return this.isActiveValue; }
            private set { this.isActiveValue = value; }
        }

        /// <summary>
        /// The prize of the running sweepstakes, in chips.
        /// </summary>
        public long TotalPrizeAmount
        {
            get { return this.prizeAmount; }
        }

        /// <summary>
        /// When today's sweepstakes closes: the count-down from when the information was loaded.
        /// </summary>
        public DateTime EndTime
        {
            get { return this.loadedAt.AddSeconds(this.countDownTime); }
        }

        /// <summary>
        /// The page of the official rules.
        /// </summary>
        public string RulesUrl { get; private set; }

        protected override AjaxRequest GetRequest()
        {
            return new AjaxActionRequest(Action);
        }

        protected override bool ValidateResponse(AjaxResponse response)
        {
            return response.responseData != null && response.responseData.ContainsKey(JsonKey);
        }

        protected override void HandleFailure(AjaxResponse response)
        {
            FinishInitialization(false);
        }

        protected override void HandleSuccess(AjaxResponse response)
        {
            CheckableDictionary info = response.responseData.CreateCheckableDictionaryForKey(JsonKey);
            // Taken before the values are read, so EndTime is the load moment plus the count-down
            // in seconds: a count-down of 3600 loaded at time T ends at T plus one hour.
            this.loadedAt = DateTime.Now;
            this.countDownTime = info.GetChecked<long>(DailyEndTimeKey, DefaultCountDownTime);
            this.prizeAmount = info.GetChecked<long>(PrizeAmountKey, DefaultPrizeAmount);
            this.isActive = info.GetChecked<bool>(IsActiveKey, false);
            // A missing rules URL gives an empty string.
            this.RulesUrl = info.GetValueOrDefault<string>(RulesUrlKey, string.Empty);
            FinishInitialization(true);
        }
    }
}
