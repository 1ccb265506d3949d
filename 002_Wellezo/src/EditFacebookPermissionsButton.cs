using UnityEngine;
using Wellezo.Casino.Network;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Unity.UI;
using Wellezo.Core.Util;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Auth;
using Wellezo.Poker.UI;

public class EditFacebookPermissionsButton : Behavior 
{
	#region inspector fields
    public const string ButtonClickZtrackCounter  = "edit_facebook_permissions";
    public const string ButtonClickZtrackKingdom  = "settings_account_info";

    public const string ShowEditFacebookPermissionButtonLeverKey = "feature.UnifiedClient.ShowEditFacebookPermissionButton";
	#endregion

	private OneTimeFacebookPermissionsPopup permissionsPopup = null;
	private bool editPermissionsInProgress = false;

	#region monobehavior methods
	public void Awake() {
	}
	
	public void Start() {
	}

	public void OnPress(bool isDown) 
    {
    }

	public void OnDestroy() 
    {
	}
	#endregion

	private void HandleResponse(AjaxResponse response) 
    {
	}

	private void PromptFacebookPermissionsDialog() 
    {
	}

	private void HandleUserLoginCompleted(User user) 
    {
	}
}
