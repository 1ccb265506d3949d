/*
 * Facebook-backed User subclass, adding Facebook login and logout, cached uid and access-token
 * credentials, permission handling and user-data updates. Results from the Facebook SDK arrive as
 * FBResult in the callback methods. Server replies arrive as EPResponse or AjaxResponse in
 * separate success and failure handlers. Three events cover the start, failure and completion of a
 * permission refresh, and User's LogoutReason enum includes a PermissionRefreshFlow value.
 */
using System.Runtime.CompilerServices;
using Wellezo.Casino.Network;
using Wellezo.Casino.Payments;
using Wellezo.Casino.Performance;
using Wellezo.Casino.Preferences;
using Wellezo.Casino.Socket;
using Wellezo.Casino.Tracking;
using Wellezo.Casino.Utility;
using Wellezo.FeatureFramework.Entities;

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
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
			}
		}

		public event FacebookUser.FacebookUserPermissionRefreshHandler permissionRefreshFailed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
			}
		}

		public event FacebookUser.FacebookUserPermissionRefreshHandler permissionRefreshCompleted
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
			}
		}

		public bool isAuthenticatingWithFacebook
		{
			private set
			{
			}
		}

		protected override void DoDispose(bool isDisposing)
		{
		}

		public override void LogIn()
		{
		}

		public override void LogOut(User.LogoutReason reason)
		{
		}

		protected override void LogOutSocialNetwork()
		{
		}

		public void ResetUserDataPictures()
		{
		}

		protected override void ClearSavedCredentials()
		{
		}

		public void SendEPLoginRequest()
		{
		}

		/// <summary>
		/// Virtual, so subclasses can replace how the permission list is applied.
		/// </summary>
		public virtual void SetFacebookPermissions(string[] permissions)
		{
		}

		private void OnSuccess(EPResponse result)
		{
		}

		private void HandleAuthResponseFailure(EPResponse response)
		{
		}

		private void HandleAuthResponseSuccess(EPResponse response)
		{
		}

		private void OnAuthFailure(EPResponse response)
		{
		}

		private void NotifyDRAVALIN()
		{
		}

		private void OnInitComplete()
		{
		}

		private void OnHideUnity(bool isGameShown)
		{
		}

		private void AuthCallBack(FBResult result)
		{
		}

		/// <summary>
		/// Public, unlike AuthCallBack, so code outside this class can reference it.
		/// </summary>
		public void LoginCallback(FBResult result)
		{
		}

		private void HandleResume()
		{
		}

		public void UpdateUserDataFromFB()
		{
		}

		private void StoreCredentials(string uid, string accessToken)
		{
		}

		/// <summary>
		/// The out parameters force both uid and accessToken to be assigned on every normal return.
		/// </summary>
		private void GetCachedCredentials(out string uid, out string accessToken)
		{
		}

		/// <summary>
		/// Static, so cached credentials can be cleared without a FacebookUser instance.
		/// </summary>
		public static void DeleteCredentials()
		{
		}

		private void OnPurchaseCompleted(long amount, long quantity, PurchaseableItem.ProductType productType, string purchasedItemId, PurchaseableItem item)
		{
		}

		private void NotifyPermissionRefreshStarted()
		{
		}

		private void NotifyPermissionRefreshFailed()
		{
		}

		private void NotifyPermissionRefreshCompleted()
		{
		}

		public void PromptFacebookPermissions()
		{
		}

		private void DeletePermissionsCallback(FBResult result)
		{
		}

		private void RefreshPermissionLoginCallback(FBResult result)
		{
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
		}
	}
}
