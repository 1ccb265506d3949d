using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Network;
using Wellezo.Poker;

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
        private long countDownTimeValue;
        private long prizeAmountValue;
        private bool isActiveValue;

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

        protected override void HandleFailure(AjaxResponse response)
        {
        }

        protected override void HandleSuccess(AjaxResponse response)
        {
        }
    }
}
