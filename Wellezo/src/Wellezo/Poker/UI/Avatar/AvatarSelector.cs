/*
 * Handles picking one avatar in the avatar popup. OnSelected sends the avatar index to the backend
 * with the session token and login name, and disables the popup's buttons until
 * HandleSelectAvatarResponse re-enables them. The response handler stores the new avatar IDs on
 * success and closes the popup either way. Analytics use the popup's tracking family, or the
 * feature's default family when that is empty.
 */
using Wellezo.Casino.Localization;
using Wellezo.Casino.Network;
using Wellezo.Casino.Platform.ObserverClient;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.Features.Avatar;

using Wellezo.Poker.UI.Popups;
using AvatarFeature = Wellezo.Poker.Features.Avatar.AvatarsListFeature;

namespace Wellezo.Poker.UI.Avatar
{
    public class AvatarSelector : Behavior
    {
        public AvatarBase avatar; 
        public AvatarSelectionPopup avatarPopup;
        
        public void OnSelected()
        {
            int index = avatar.avatarId;

            string sessionToken = SharedSettings.Instance.SessionToken;
            string loginUsername = MyPlayer.LoginUser.Username;
            
            // Both credentials are required; without either, no request is sent and the popup
            // closes as Canceled.
            if (!string.IsNullOrEmpty(sessionToken) && !string.IsNullOrEmpty(loginUsername))
            {
                this.avatarPopup.DisableButtons();
                
                PokerBackendCalls backendCalls = new PokerBackendCalls();
                
                BackendCall backendCall = backendCalls.ExecuteSelectAvatarCall(index, sessionToken, loginUsername);
                
                // Removing before adding keeps exactly one subscription even if this handler were
                // already attached to the call.
                backendCall.OnCallResponse -= this.HandleSelectAvatarResponse;
                backendCall.OnCallResponse += this.HandleSelectAvatarResponse;
                
                string family = string.IsNullOrEmpty(this.avatarPopup.trackingFamily) ? AvatarFeature.Tracking.SelectionPopupFamily : this.avatarPopup.trackingFamily;
                // The genus joins the avatar-index prefix with the index, so index 3 appends "3".
                TrackGenus(family, AvatarFeature.Tracking.AvatarIndex + index.ToString());
            }
            else
            {
                this.avatarPopup.PopupDismissed(null, new PopupDismissedEventArgs(PopupReturnValue.Canceled));
            }
        }

        private void HandleSelectAvatarResponse(AjaxResponse response)
        {
            // Buttons come back before the result is checked, so they are re-enabled on failure as
            // well.
            this.avatarPopup.EnableButtons();

            SelectAvatarResponse selectAvatarResponse = response as SelectAvatarResponse;
            
            // A response of another type counts as a failure, like one that reports no success.
            if ((null != selectAvatarResponse) && (selectAvatarResponse.IsSuccess))
            {
                MyPlayer.AvatarID = selectAvatarResponse.AvatarId;
                MyPlayer.CustomAvatarID = selectAvatarResponse.CustomAvatarId;

                this.avatarPopup.PopupDismissed(null, new PopupDismissedEventArgs());
                
                this.TrackAvatarSelection(true);
            }
            else
            {
                // A failure shows the generic dialog with the login and invalid_login_body text
                // keys, then closes the popup as Canceled without changing the stored avatar.
                PopupFactory.Instance.CreateOneButtonErrorPopup(LocalizationService.Get("login"), LocalizationService.Get("invalid_login_body"));
                
                this.avatarPopup.PopupDismissed(null, new PopupDismissedEventArgs(PopupReturnValue.Canceled));

                TrackAvatarSelection(false);
            }
        }

        private void TrackAvatarSelection(bool successful)
        {
            string selectionResultText = successful ? AvatarFeature.Tracking.Success : AvatarFeature.Tracking.Failed;
            string family = string.IsNullOrEmpty(this.avatarPopup.trackingFamily) ? AvatarFeature.Tracking.SelectionPopupFamily : this.avatarPopup.trackingFamily;

            TrackGenus(family, selectionResultText);
        }
    }
}
