/*
 * Shows a settings button that asks a Facebook user for their Facebook permissions again through a
 * popup. A tap sends a tracking request and opens the popup. The editPermissionsInProgress flag
 * blocks further taps until the edit ends. The edit ends when the popup is cancelled, when the
 * permission refresh completes or fails, or when a login completes; a completed login also reruns
 * Start so that visibility follows the new user.
 */
using UnityEngine;
using Wellezo.Casino.Network;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Unity.UI;
using Wellezo.Core.Util;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Auth;
using Wellezo.Poker.UI;
using Wellezo.Casino;
using Wellezo.Casino.Tracking.ZTrack;

public class EditFacebookPermissionsButton : Behavior 
{
	#region inspector fields
    public const string ButtonClickZtrackCounter  = "edit_facebook_permissions";
    public const string ButtonClickZtrackKingdom  = "settings_account_info";

    public const string ShowEditFacebookPermissionButtonLeverKey = "feature.UnifiedClient.ShowEditFacebookPermissionButton";
	#endregion

	/// <summary>
	/// Set from inside the popup-created callback, so it stays null until PopupFactory has made the
	/// popup.
	/// </summary>
	private OneTimeFacebookPermissionsPopup permissionsPopup = null;
	private bool editPermissionsInProgress = false;

	#region monobehavior methods
	public void Awake() {
		if (CasinoApp.Instance.user != null)
		{
			// Subscribed only when a user exists at Awake; OnDestroy removes the same handler.
			CasinoApp.Instance.user.loginCompleted += this.HandleUserLoginCompleted;
		}
	}
	
	/// <summary>
	/// The button shows for a Facebook user while its lever is on.
	/// </summary>
	public void Start() {
		this.gameObject.SetActive(CasinoApp.Instance.user is FacebookUser
			&& CasinoApp.Instance.levers.Get(ShowEditFacebookPermissionButtonLeverKey, false));
	}

	/// <summary>
	/// A tap counts in tracking and asks for the permissions once at a time.
	/// </summary>
	public void OnPress(bool isDown) 
    {
		// Acts only on release (isDown false), and not while an edit is open, so one edit makes
		// one tracking call and one popup.
		if (isDown || this.editPermissionsInProgress)
		{
			return;
		}
		this.editPermissionsInProgress = true;
		// Success and failure go to the same handler, which only logs whether the request
		// succeeded.
		new TrackFacebookPermissionsRequest(ButtonClickZtrackCounter, ButtonClickZtrackKingdom, null).Send(null, this.HandleResponse, this.HandleResponse);
		this.PromptFacebookPermissionsDialog();
    }

	public void OnDestroy() 
    {
		// CasinoApp.Instance is checked here, unlike Awake; when it or the user is null, the
		// unsubscribe is skipped.
		if (CasinoApp.Instance != null && CasinoApp.Instance.user != null)
		{
			CasinoApp.Instance.user.loginCompleted -= this.HandleUserLoginCompleted;
		}
	}
	#endregion

	private void HandleResponse(AjaxResponse response) 
    {
		Log.Debug(ButtonClickZtrackCounter, "tracked: {0}", response.success);
	}

	/// <summary>
	/// The permissions popup: its button asks Facebook for the permissions again, its cancel ends the edit.
	/// </summary>
	private void PromptFacebookPermissionsDialog() 
    {
		PopupFactory.Instance.CreatePopup(OneTimeFacebookPermissionsPopup.Name, delegate(GameObject popup)
		{
			this.permissionsPopup = popup.GetComponentInChildren<OneTimeFacebookPermissionsPopup>();
			this.permissionsPopup.originationLocation = ButtonClickZtrackKingdom;
			this.permissionsPopup.buttonClicked += delegate(Popup sender, PopupButtonClickedEventArgs e)
			{
				// Start makes the button active only for a FacebookUser, so this cast follows that
				// condition.
				FacebookUser user = (FacebookUser)CasinoApp.Instance.user;
				// Completion and failure share one handler, which removes both subscriptions, so
				// the handlers are gone whichever way the refresh ends.
				user.permissionRefreshCompleted += this.OnPermissionRefreshEnded;
				user.permissionRefreshFailed += this.OnPermissionRefreshEnded;
				user.PromptFacebookPermissions();
				sender.Dismiss();
			};
			this.permissionsPopup.cancelClicked += delegate(Popup sender, PopupButtonClickedEventArgs e)
			{
				this.editPermissionsInProgress = false;
				sender.Dismiss();
			};
		});
	}

	private void OnPermissionRefreshEnded()
	{
		FacebookUser user = (FacebookUser)CasinoApp.Instance.user;
		user.permissionRefreshCompleted -= this.OnPermissionRefreshEnded;
		user.permissionRefreshFailed -= this.OnPermissionRefreshEnded;
		this.editPermissionsInProgress = false;
	}

	private void HandleUserLoginCompleted(User user) 
    {
		this.editPermissionsInProgress = false;
		// Rerunning Start reapplies the Facebook user and lever check for the user who just logged
		// in.
		this.Start();
	}
}
