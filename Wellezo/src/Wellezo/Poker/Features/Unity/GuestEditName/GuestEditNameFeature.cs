/*
 * Registers a feature named GuestEditName. Its disposal and both private handlers have empty
 * bodies, so it keeps no state and changes nothing when called.
 */
using Wellezo.Casino.FeatureFramework;

namespace Wellezo.Poker.Features.Unity.GuestEditName {
    [CasinoFeature("GuestEditName")]
    public class GuestEditNameFeature : InstantFeature {

        public const string Name = "GuestEditName";

        private const string GuestEditNameDestination = "GuestProfileEditName";
        protected override void Dispose(bool disposing)
        {
        }

        private void DisplayGuestProfile(string destination, object data)
        {
        }

        private void RetrievedProfileFeature(Feature feature, string name, bool successful)
        {
        }
    }
}
