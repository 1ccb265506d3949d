/*
 * Offers one static entry, TrackBuddyChipGiftButton, taking whether the buddy chip gift button
 * shows.
 */
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Unity;

namespace Wellezo.Poker.Unity.Profile
{
    public class ProfileStatTracking
    {
        public ProfileStatTracking()
        {
        }

        public static void TrackBuddyChipGiftButton(bool isButtonShowing)
        {
        }
    }
}
