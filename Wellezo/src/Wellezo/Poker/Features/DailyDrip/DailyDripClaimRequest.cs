using Wellezo.Casino.Network;

namespace Wellezo.Poker.Features.DailyDrip {
    /// <summary>
    /// The EP command that claims the day's drip, after a purchase or not.
    /// </summary>
    public class DailyDripClaimRequest : EPRequest {

        public const string Command = "claimDailyDrip";

        private const string PurchasedKey = "purchased";

        public DailyDripClaimRequest(bool purchased) : base(Command) {
            this.AddParameter(PurchasedKey, purchased);
        }
    }
}
