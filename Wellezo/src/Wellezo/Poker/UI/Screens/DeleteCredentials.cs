/*
 * Clears stored social credentials. The Facebook action also logs out of the Facebook SDK; the
 * guest action only deletes the stored credentials.
 */
using Wellezo.Casino.Platform;
using Wellezo.Casino.Unity;
using Wellezo.Poker.Social;
using Wellezo.Core.Util;

namespace Wellezo.Poker.UI.Screens
{
    public class DeleteCredentials : Behavior
    {
        public void DeleteFacebookCredentials()
        {
            Log.LogInfo(this, "In DeleteFacebookCredentials method");

            Service.Get<ISocialEnvironmentProduct>().EnvironmentService.DeleteAllCredentials();

            // Runs after the stored credentials are gone, so this path clears both.
            FB.Logout();
        }

        public void DeleteSecureGuestCredentials()
        {
            Log.LogInfo(this, "In DeleteSecureGuestCredentials method");

            Service.Get<ISocialEnvironmentProduct>().EnvironmentService.DeleteAllCredentials();
        }
    }
}
