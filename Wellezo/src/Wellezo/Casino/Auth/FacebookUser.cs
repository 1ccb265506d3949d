/*
 * Facebook-backed User subclass, adding Facebook login and logout, cached uid and access-token
 * credentials, permission handling and user-data updates. Results from the Facebook SDK arrive as
 * FBResult in the callback methods. Server replies arrive as EPResponse or AjaxResponse in
 * separate success and failure handlers. Three events cover the start, failure and completion of a
 * permission refresh, and User's LogoutReason enum includes a PermissionRefreshFlow value.
 */
using System.Runtime.CompilerServices;
using Wellezo.Casino.Config;
using Wellezo.Casino.Network;
using Wellezo.Casino.Payments;
using Wellezo.Casino.Performance;
using Wellezo.Casino.Tracking;
using Wellezo.Casino.Unity.DRAVALIN;
using Wellezo.Casino.Utility;
using Wellezo.Dravalin;

namespace Wellezo.Casino.Auth
{
	public class FacebookUser : User
	{
		public delegate void FacebookUserPermissionRefreshHandler();

		/// <summary>
		/// These are names for separate performance timings of the overall auth, SDK init, SDK
		/// login and DRAVALIN notify steps. User's StartPerfTimer and EndPerfTimer take such marker
		/// names.
		/// </summary>
		private const string FacebookAuthPerfKey = "FacebookAuth";

		private const string FacebookFBInitKey = "FacebookFBInit";

		private const string FacebookFBLoginKey = "FacebookFBLogin";

		private const string FacebookFBZDKNotifyKey = "FacebookFBZDKNotify";

		/// <summary>
		/// Public constants for the cached uid and access-token entries, the same pair
		/// StoreCredentials and GetCachedCredentials handle.
		/// </summary>
		public const string UidKey = "fbUid";

		public const string AccessTokenKey = "fbAccessToken";

		public const string Channel = "Facebook";

		public const string LoginFailedTitleKey = "login.failed.title";

		public const string LoginFailedBodyKey = "errorcode.message.-2";

		/// <summary>
		/// A lever key; Configuration keeps levers in a map keyed by string name.
		/// </summary>
		public const string FacebookPermissionsLeverKey = "feature.UnifiedClient.FBPermissions";

		public const string ButtonClickZtrackPhylum = "click";

		public const string PermissionsChangedZtrackPhylum = "changed_permissions";

		/// <summary>
		/// Graph API path that lists the permissions granted to the current user.
		/// </summary>
		private const string GraphQueryPermissions = "/me/permissions";

		/// <summary>
		/// The permissions the login asks for.
		/// </summary>
		private const string LoginScope = "public_profile,email,user_friends";

		private const string SignedRequestKey = "fb_signed_request";

		private const string DAPISessionKey = "dapiSession";

		private const string DAPIExpiryKey = "dapiExpiry";

		/// <summary>
		/// These three saved picture values parallel UserData's picture, picSquare and picBig
		/// properties.
		/// </summary>
		private string originalPicture;

		private string originalPicSquare;

		private string originalPicBig;

		private bool internalGuestToFacebook;

		private bool wasGuestToFacebookSet;

		private ManualMarker loginMarker;

		private bool permissionReRequestInProgress;

		public string ztrackCounterCounter;

		public string ztrackCounterKingdom;

		private FacebookUser.FacebookUserPermissionRefreshHandler permissionRefreshStartedHandler;

		private FacebookUser.FacebookUserPermissionRefreshHandler permissionRefreshFailedHandler;

		private FacebookUser.FacebookUserPermissionRefreshHandler permissionRefreshCompletedHandler;

		private bool internalIsAuthenticatingWithFacebook;

		public FacebookUser()
		{
		}

		/// <summary>
		/// Synchronized accessors lock on this user object for all three permission-refresh events.
		/// </summary>
		public event FacebookUser.FacebookUserPermissionRefreshHandler permissionRefreshStarted
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.permissionRefreshStartedHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.permissionRefreshStartedHandler -= value;
			}
		}

		public event FacebookUser.FacebookUserPermissionRefreshHandler permissionRefreshFailed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.permissionRefreshFailedHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.permissionRefreshFailedHandler -= value;
			}
		}

		public event FacebookUser.FacebookUserPermissionRefreshHandler permissionRefreshCompleted
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.permissionRefreshCompletedHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.permissionRefreshCompletedHandler -= value;
			}
		}

		public bool isAuthenticatingWithFacebook
		{
			get
			{
				return this.internalIsAuthenticatingWithFacebook;
			}
			private set
			{
				this.internalIsAuthenticatingWithFacebook = value;
			}
		}

		public override User.UserType type
		{
			get
			{
				return User.UserType.Fb;
			}
		}

		public override string GetUserTypeForZTrack()
		{
			return Channel;
		}

		/// <summary>
		/// Takes up the cached uid and access token, if they are still marked valid.
		/// </summary>
		public override bool Restore()
		{
			string uid;
			string token;
			this.GetCachedCredentials(out uid, out token);
			if (!this.areCachedCredentialsValid || string.IsNullOrEmpty(uid) || string.IsNullOrEmpty(token))
			{
				return false;
			}
			this.accessToken = new AuthCredential(AccessTokenKey, token);
			this.usingStoredCredentials = true;
			return true;
		}

		protected override void DoDispose(bool isDisposing)
		{
			this.permissionRefreshStartedHandler = null;
			this.permissionRefreshFailedHandler = null;
			this.permissionRefreshCompletedHandler = null;
			base.DoDispose(isDisposing);
		}

		/// <summary>
		/// Restored credentials go straight to the back end; otherwise the Facebook SDK is initialized
		/// and logs the player in first.
		/// </summary>
		public override void LogIn()
		{
			this.NotifyLoginStarted();
			this.StartPerfTimer(FacebookAuthPerfKey);
			this.isAuthenticatingWithFacebook = true;
			if (this.usingStoredCredentials)
			{
				this.SendEPLoginRequest();
				return;
			}
			this.StartPerfTimer(FacebookFBInitKey);
			FB.Init(this.OnInitComplete, this.OnHideUnity);
		}

		public override void LogOut(User.LogoutReason reason)
		{
			if (this.inFlightAuthRequest != null)
			{
				this.inFlightAuthRequest.Cancel();
				this.inFlightAuthRequest = null;
			}
			this.isAuthenticatingWithFacebook = false;
			base.LogOut(reason);
		}

		protected override void LogOutSocialNetwork()
		{
			if (FB.IsLoggedIn)
			{
				FB.Logout();
			}
		}

		public void ResetUserDataPictures()
		{
		}

		protected override void ClearSavedCredentials()
		{
			base.ClearSavedCredentials();
			FacebookUser.DeleteCredentials();
		}

		/// <summary>
		/// Logs in to the back end with the cached uid and access token.
		/// </summary>
		public void SendEPLoginRequest()
		{
			string uid;
			string token;
			this.GetCachedCredentials(out uid, out token);
			this.StartPerfTimer(FacebookFBZDKNotifyKey);
			FacebookAuthRequest request = new FacebookAuthRequest(uid, token);
			this.inFlightAuthRequest = request;
			this.NotifyEndpointCallStarted();
			request.Send(null, this.OnSuccess, this.OnAuthFailure);
		}

		/// <summary>
		/// Virtual, so subclasses can replace how the permission list is applied.
		/// </summary>
		public virtual void SetFacebookPermissions(string[] permissions)
		{
		}

		private void OnSuccess(EPResponse result)
		{
			this.inFlightAuthRequest = null;
			this.EndPerfTimer(FacebookFBZDKNotifyKey);
			this.HandleAuthResponseSuccess(result);
		}

		private void HandleAuthResponseFailure(EPResponse response)
		{
			this.isAuthenticatingWithFacebook = false;
			this.EndPerfTimer(FacebookAuthPerfKey);
			this.NotifyLoginFailed(response.errorCode, response.payload);
		}

		/// <summary>
		/// Holds the credentials the answer carries and makes the user data from it.
		/// </summary>
		private void HandleAuthResponseSuccess(EPResponse response)
		{
			CheckableDictionary payload = response.payload;
			string uid;
			string token;
			this.GetCachedCredentials(out uid, out token);
			this.accessToken = new AuthCredential(AccessTokenKey, token);
			this.signedRequest = new AuthCredential(SignedRequestKey, payload.GetChecked<string>(SignedRequestKey, null));
			this.dapiSession = new AuthCredential(DAPISessionKey, payload.GetChecked<string>(DAPISessionKey, null));
			this.dapiExpiry = new AuthCredential(DAPIExpiryKey, payload.GetChecked<string>(DAPIExpiryKey, null));
			this.InstantiateUserData();
			this.userData.InitFBUserFromDictionary(payload);
			this.isAuthenticatingWithFacebook = false;
			this.EndPerfTimer(FacebookAuthPerfKey);
			this.NotifyDRAVALIN();
			this.NotifyLoginCompleted();
		}

		private void OnAuthFailure(EPResponse response)
		{
			this.inFlightAuthRequest = null;
			this.EndPerfTimer(FacebookFBZDKNotifyKey);
			this.HandleAuthResponseFailure(response);
		}

		/// <summary>
		/// Once the bootstrap has set DRAVALIN up, hands the login's DAPI session to it.
		/// </summary>
		private void NotifyDRAVALIN()
		{
			if (Service.IsSet<WellezoEventManager>())
			{
				DRAVALINCasinoAuth.FacebookLogin(long.Parse(this.userData.zid), this.dapiSession.token, this.dapiExpiry.token, this.userData.uid.stringValue);
			}
		}

		private void OnInitComplete()
		{
			this.EndPerfTimer(FacebookFBInitKey);
			this.StartPerfTimer(FacebookFBLoginKey);
			FB.Login(LoginScope, this.AuthCallBack);
		}

		private void OnHideUnity(bool isGameShown)
		{
		}

		private void AuthCallBack(FBResult result)
		{
			this.EndPerfTimer(FacebookFBLoginKey);
			this.LoginCallback(result);
		}

		/// <summary>
		/// Public, unlike AuthCallBack, so code outside this class can reference it. An error fails
		/// the login; a dialog closed without logging in cancels it; otherwise the SDK's uid and
		/// access token are cached and sent to the back end.
		/// </summary>
		public void LoginCallback(FBResult result)
		{
			if (result.Error != null)
			{
				this.isAuthenticatingWithFacebook = false;
				this.EndPerfTimer(FacebookAuthPerfKey);
				this.NotifyLoginFailed((int)EPErrorCode.LoginFailure, null);
			}
			else if (!FB.IsLoggedIn)
			{
				this.isAuthenticatingWithFacebook = false;
				this.EndPerfTimer(FacebookAuthPerfKey);
				this.NotifyLoginCancelled();
			}
			else
			{
				this.StoreCredentials(FB.UserId, FB.AccessToken);
				this.SendEPLoginRequest();
			}
		}

		private void HandleResume()
		{
		}

		public void UpdateUserDataFromFB()
		{
		}

		private void StoreCredentials(string uid, string accessToken)
		{
			LocalStorage.instance.SetString(UidKey, uid);
			LocalStorage.instance.SetString(AccessTokenKey, accessToken);
		}

		/// <summary>
		/// The out parameters force both uid and accessToken to be assigned on every normal return.
		/// </summary>
		private void GetCachedCredentials(out string uid, out string accessToken)
		{
			uid = LocalStorage.instance.GetString(UidKey, null);
			accessToken = LocalStorage.instance.GetString(AccessTokenKey, null);
		}

		/// <summary>
		/// Static, so cached credentials can be cleared without a FacebookUser instance.
		/// </summary>
		public static void DeleteCredentials()
		{
			LocalStorage.instance.DeleteKey(UidKey);
			LocalStorage.instance.DeleteKey(AccessTokenKey);
		}

		private void OnPurchaseCompleted(long amount, long quantity, PurchaseableItem.ProductType productType, string purchasedItemId, PurchaseableItem item)
		{
		}

		private void NotifyPermissionRefreshStarted()
		{
			if (this.permissionRefreshStartedHandler != null)
			{
				this.permissionRefreshStartedHandler();
			}
		}

		private void NotifyPermissionRefreshFailed()
		{
			if (this.permissionRefreshFailedHandler != null)
			{
				this.permissionRefreshFailedHandler();
			}
		}

		private void NotifyPermissionRefreshCompleted()
		{
			if (this.permissionRefreshCompletedHandler != null)
			{
				this.permissionRefreshCompletedHandler();
			}
		}

		/// <summary>
		/// Asks the player again for the login permissions, once at a time.
		/// </summary>
		public void PromptFacebookPermissions()
		{
			if (this.permissionReRequestInProgress)
			{
				return;
			}
			this.permissionReRequestInProgress = true;
			this.NotifyPermissionRefreshStarted();
			FB.Login(LoginScope, this.RefreshPermissionLoginCallback);
		}

		private void DeletePermissionsCallback(FBResult result)
		{
		}

		/// <summary>
		/// A granted login keeps its new access token; anything else fails the refresh.
		/// </summary>
		private void RefreshPermissionLoginCallback(FBResult result)
		{
			this.permissionReRequestInProgress = false;
			if (result.Error != null || !FB.IsLoggedIn)
			{
				this.NotifyPermissionRefreshFailed();
				return;
			}
			this.StoreCredentials(FB.UserId, FB.AccessToken);
			this.accessToken = new AuthCredential(AccessTokenKey, FB.AccessToken);
			this.NotifyPermissionRefreshCompleted();
		}

		private void HandleUserLoginCompleted(User user)
		{
		}

		private void HandleUserLoginFailed(User user, int errorCode, CheckableDictionary result)
		{
		}

		private void HandleRefreshPermissionsSuccess(AjaxResponse response)
		{
		}

		private void HandleRefreshPermissionsFailure(AjaxResponse response)
		{
		}

		/// <summary>
		/// All three handlers default to null, so SendTrackRequest("x") passes only the action.
		/// </summary>
		public void SendTrackRequest(string action, AjaxResponseDataValidator dataValidator = null, AjaxResponseHandler successHandler = null, AjaxResponseHandler failureHandler = null)
		{
		}

		private void RefreshPermissionsLogout()
		{
			this.LogOut(User.LogoutReason.PermissionRefreshFlow);
		}
	}
}
