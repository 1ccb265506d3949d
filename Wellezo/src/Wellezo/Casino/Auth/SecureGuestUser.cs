/*
 * User subclass for a guest account secured by email and password. It takes the pair through
 * SetLoginCredentials and also keeps a temporary password and a reset flag. Its cached-credential
 * methods handle email, password and access token. GetCachedCredentials and DeleteCredentials are
 * static, so the cache can be read or cleared with no instance.
 */
using Wellezo.Casino.Config;
using Wellezo.Casino.Network;
using Wellezo.Casino.Performance;
using Wellezo.Casino.Tracking;
using Wellezo.Casino.Unity.DRAVALIN;
using Wellezo.Casino.Utility;
using Wellezo.Dravalin;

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
			get
			{
				return this.internalTemporaryPassword;
			}
			private set
			{
				this.internalTemporaryPassword = value;
			}
		}

		public bool needsPasswordReset
		{
			get
			{
				return this.internalNeedsPasswordReset;
			}
			private set
			{
				this.internalNeedsPasswordReset = value;
			}
		}

		public string email
		{
			get
			{
				return this.internalEmail;
			}
			private set
			{
				this.internalEmail = value;
			}
		}

		public string password
		{
			get
			{
				return this.internalPassword;
			}
			private set
			{
				this.internalPassword = value;
			}
		}

		public SecureGuestUser()
		{
		}

		public override User.UserType type
		{
			get
			{
				return User.UserType.SecureGuest;
			}
		}

		public override string GetUserTypeForZTrack()
		{
			return Channel;
		}

		/// <summary>
		/// Takes up the cached email and password, if they are still marked valid.
		/// </summary>
		public override bool Restore()
		{
			string cachedEmail;
			string cachedPassword;
			SecureGuestUser.GetCachedCredentials(out cachedEmail, out cachedPassword);
			if (!this.areCachedCredentialsValid || string.IsNullOrEmpty(cachedEmail) || string.IsNullOrEmpty(cachedPassword))
			{
				return false;
			}
			this.SetLoginCredentials(cachedEmail, cachedPassword);
			this.usingStoredCredentials = true;
			return true;
		}

		public void SetLoginCredentials(string email, string password)
		{
			this.email = email;
			this.password = password;
		}

		public override void LogIn()
		{
			this.NotifyLoginStarted();
			this.StartPerfTimer(AuthPerfTimerKey);
			this.SendRequest();
		}

		private void SendRequest()
		{
			SecureGuestAuthRequest request = new SecureGuestAuthRequest(this.email, this.password);
			this.inFlightAuthRequest = request;
			this.NotifyEndpointCallStarted();
			request.Send(null, this.HandleAuthResponseSuccess, this.HandleAuthResponseFailure);
		}

		public override void LogOut(User.LogoutReason reason)
		{
			if (this.inFlightAuthRequest != null)
			{
				this.inFlightAuthRequest.Cancel();
				this.inFlightAuthRequest = null;
			}
			base.LogOut(reason);
			this.SetLoginCredentials(null, null);
			this.temporaryPassword = null;
			this.needsPasswordReset = false;
		}

		protected override void ClearSavedCredentials()
		{
			base.ClearSavedCredentials();
			SecureGuestUser.DeleteCredentials();
		}

		private void HandleAuthResponseFailure(EPResponse response)
		{
			this.inFlightAuthRequest = null;
			this.EndPerfTimer(AuthPerfTimerKey);
			this.NotifyLoginFailed(response.errorCode, response.payload);
		}

		/// <summary>
		/// Holds the four credentials the answer carries and caches the email and password with the
		/// access token, so that the next start restores them.
		/// </summary>
		private void HandleAuthResponseSuccess(EPResponse response)
		{
			this.inFlightAuthRequest = null;
			CheckableDictionary payload = response.payload;
			this.accessToken = new AuthCredential(SGAccessTokenKey, payload.GetChecked<string>(SGAccessTokenKey, null));
			this.signedRequest = new AuthCredential(SGSignedRequestKey, payload.GetChecked<string>(SGSignedRequestKey, null));
			this.dapiSession = new AuthCredential(DAPISessionKey, payload.GetChecked<string>(DAPISessionKey, null));
			this.dapiExpiry = new AuthCredential(DAPIExpiryKey, payload.GetChecked<string>(DAPIExpiryKey, null));
			this.StoreCachedCredentials(this.email, this.password, this.accessToken.token);
			this.InstantiateUserData();
			this.userData.InitFromGuestDictionary(payload);
			this.EndPerfTimer(AuthPerfTimerKey);
			this.NotifyDRAVALIN();
			this.NotifyLoginCompleted();
		}

		/// <summary>
		/// Once the bootstrap has set DRAVALIN up, hands the login's DAPI session to it.
		/// </summary>
		private void NotifyDRAVALIN()
		{
			if (Service.IsSet<WellezoEventManager>())
			{
				DRAVALINCasinoAuth.SecureGuestLogin(long.Parse(this.userData.zid), this.dapiSession.token, this.dapiExpiry.token, this.userData.uid.stringValue);
			}
		}

		/// <summary>
		/// Returns only email and password, while StoreCachedCredentials also takes an access
		/// token. The out parameters must be assigned on every normal return.
		/// </summary>
		public static void GetCachedCredentials(out string email, out string password)
		{
			email = LocalStorage.instance.GetString(EmailKey, null);
			password = LocalStorage.instance.GetString(PasswordKey, null);
		}

		private void StoreCachedCredentials(string email, string password, string accessToken)
		{
			LocalStorage.instance.SetString(EmailKey, email);
			LocalStorage.instance.SetString(PasswordKey, password);
			LocalStorage.instance.SetString(AccessTokenKey, accessToken);
		}

		public static void DeleteCredentials()
		{
			LocalStorage.instance.DeleteKey(EmailKey);
			LocalStorage.instance.DeleteKey(PasswordKey);
			LocalStorage.instance.DeleteKey(AccessTokenKey);
		}
	}
}
