/*
 * User subclass for a guest account secured by email and password. It takes the pair through
 * SetLoginCredentials and also keeps a temporary password and a reset flag. Its cached-credential
 * methods handle email, password and access token. GetCachedCredentials and DeleteCredentials are
 * static, so the cache can be read or cleared with no instance.
 */
using Wellezo.Casino.Network;
using Wellezo.Casino.Performance;
using Wellezo.Casino.Tracking;

namespace Wellezo.Casino.Auth
{
	public class SecureGuestUser : User
	{
		public const string LoginFailedTitleKey = "login.failed.title";

		public const string LoginFailedBodyKey = "errorcode.message.-1";

		/// <summary>
		/// These public keys use the sguest_ prefix, while the private keys below use sg_, so the
		/// two sets name different entries.
		/// </summary>
		public const string EmailKey = "sguest_email";

		public const string PasswordKey = "sguest_pwd";

		public const string AccessTokenKey = "sguest_access_token";

		public const string Channel = "SecureGuest";

		private const string AuthPerfTimerKey = "SecureGuestAuth";

		private const string SGAccessTokenKey = "sg_access_token";

		private const string SGSignedRequestKey = "sg_signed_request";

		private const string DAPISessionKey = "dapiSession";

		private const string DAPIExpiryKey = "dapiExpiry";

		private string internalEmail;

		private string internalPassword;

		/// <summary>
		/// The temporary password and the reset flag are kept apart from the regular password.
		/// </summary>
		private string internalTemporaryPassword;

		private bool internalNeedsPasswordReset;

		public string temporaryPassword
		{
			private set
			{
			}
		}

		public bool needsPasswordReset
		{
			private set
			{
			}
		}

		public string email
		{
			private set
			{
			}
		}

		public string password
		{
			private set
			{
			}
		}

		public SecureGuestUser()
		{
		}

		public void SetLoginCredentials(string email, string password)
		{
		}

		public override void LogIn()
		{
		}

		private void SendRequest()
		{
		}

		public override void LogOut(User.LogoutReason reason)
		{
		}

		protected override void ClearSavedCredentials()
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

		/// <summary>
		/// Returns only email and password, while StoreCachedCredentials also takes an access
		/// token. The out parameters must be assigned on every normal return.
		/// </summary>
		public static void GetCachedCredentials(out string email, out string password)
		{
		}

		private void StoreCachedCredentials(string email, string password, string accessToken)
		{
		}

		public static void DeleteCredentials()
		{
		}
	}
}
