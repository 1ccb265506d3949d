/*
 * A singleton that keeps the ZTrack phylum name a buy page reports under, and a StatTimeTracker
 * for timing it.
 */
namespace Wellezo.Poker.UI.Payments
{
    using Wellezo.Casino;
    using Wellezo.Casino.Tracking;

    public class BuyPageStatTrackManager : Singleton<BuyPageStatTrackManager>
    {
        public string ZtrackPhylumName;
        private StatTimeTracker timeTracker;

        public BuyPageStatTrackManager()
        {
        }

        public void StartTimer()
        {
        }
    }
}
