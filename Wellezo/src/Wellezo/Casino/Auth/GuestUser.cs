/*
 * User subclass for an unsecured guest login. It has its own login, logout and auth-response
 * handlers, plus keys for the ug access token, the ug signed request and the DAPI session and
 * expiry values. The two DAPI keys match User's dapiSession and dapiExpiry credential fields.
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

		public override User.UserType type
		{
			get
			{
				return User.UserType.Guest;
			}
		}

		public override string GetUserTypeForZTrack()
		{
			return User.UserType.Guest.ToString();
		}

		/// <summary>
		/// Takes up the credentials stored by the last guest login, if they are still marked valid.
		/// </summary>
		public override bool Restore()
		{
			string storedAccessToken = LocalStorage.instance.GetString(UGAccessTokenKey, null);
			if (!this.areCachedCredentialsValid || string.IsNullOrEmpty(storedAccessToken))
			{
				return false;
			}
			this.accessToken = new AuthCredential(UGAccessTokenKey, storedAccessToken);
			this.signedRequest = new AuthCredential(UGSignedRequestKey, LocalStorage.instance.GetString(UGSignedRequestKey, null));
			this.dapiSession = new AuthCredential(DAPISessionKey, LocalStorage.instance.GetString(DAPISessionKey, null));
			this.dapiExpiry = new AuthCredential(DAPIExpiryKey, LocalStorage.instance.GetString(DAPIExpiryKey, null));
			this.usingStoredCredentials = true;
			return true;
		}

		/// <summary>
		/// Logs in the guest this device played as before (its stored access token), or a new one.
		/// </summary>
		public override void LogIn()
		{
			this.NotifyLoginStarted();
			this.StartPerfTimer(AuthPerfTimerKey);
			string storedAccessToken = LocalStorage.instance.GetString(UGAccessTokenKey, null);
			GuestAuthRequest request = new GuestAuthRequest(string.IsNullOrEmpty(storedAccessToken) ? null : new AuthCredential(UGAccessTokenKey, storedAccessToken));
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
		}

		private void HandleAuthResponseFailure(EPResponse response)
		{
			this.inFlightAuthRequest = null;
			this.EndPerfTimer(AuthPerfTimerKey);
			this.NotifyLoginFailed(response.errorCode, response.payload);
		}

		/// <summary>
		/// Holds and stores the four credentials the answer carries, so that the next start restores them.
		/// </summary>
		private void HandleAuthResponseSuccess(EPResponse response)
		{
			this.inFlightAuthRequest = null;
			CheckableDictionary payload = response.payload;
			this.accessToken = new AuthCredential(UGAccessTokenKey, payload.GetChecked<string>(UGAccessTokenKey, null));
			this.signedRequest = new AuthCredential(UGSignedRequestKey, payload.GetChecked<string>(UGSignedRequestKey, null));
			this.dapiSession = new AuthCredential(DAPISessionKey, payload.GetChecked<string>(DAPISessionKey, null));
			this.dapiExpiry = new AuthCredential(DAPIExpiryKey, payload.GetChecked<string>(DAPIExpiryKey, null));
			foreach (AuthCredential credential in new AuthCredential[] { this.accessToken, this.signedRequest, this.dapiSession, this.dapiExpiry })
			{
				LocalStorage.instance.SetString(credential.key, credential.token);
			}
			LocalStorage.instance.SetBool(PlayedAsUnsecureGuest, true);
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
				DRAVALINCasinoAuth.GuestLogin(long.Parse(this.userData.zid), this.dapiSession.token, this.dapiExpiry.token, this.userData.uid.stringValue);
			}
		}
	}
}
