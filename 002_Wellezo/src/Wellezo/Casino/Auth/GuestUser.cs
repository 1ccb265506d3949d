/*
 * User subclass for an unsecured guest login. It has its own login, logout and auth-response
 * handlers, plus keys for the ug access token, the ug signed request and the DAPI session and
 * expiry values. The two DAPI keys match User's dapiSession and dapiExpiry credential fields.
 */
using Wellezo.Casino.Network;
using Wellezo.Casino.Performance;
using Wellezo.Casino.Tracking;

namespace Wellezo.Casino.Auth
{
	public class GuestUser : User
	{
		public const string PlayedAsUnsecureGuest = "PlayedAsUnsecureGuest";

		public const string LoginFailedTitleKey = "login.failed.title";

		public const string LoginFailedBodykey = "errorcode.message.-1";

		private const string AuthPerfTimerKey = "GuestAuth";

		private const string UGAccessTokenKey = "ug_access_token";

		private const string UGSignedRequestKey = "ug_signed_request";

		private const string DAPISessionKey = "dapiSession";

		private const string DAPIExpiryKey = "dapiExpiry";

		public GuestUser()
		{
		}

		public override void LogIn()
		{
		}

		public override void LogOut(User.LogoutReason reason)
		{
		}

		private void HandleAuthResponseFailure(EPResponse response)
		{
		}

		private void HandleAuthResponseSuccess(EPResponse response)
		{
		}

		private void NotifyDRAVALIN()
		{
		}
	}
}
