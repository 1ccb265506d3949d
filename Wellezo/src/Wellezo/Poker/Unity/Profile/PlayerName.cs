/*
 * Edits the player's display name through the required UIInput. Awake takes the input's starting
 * text as previousName, which is the shared state: the last name held as accepted. Submit trims
 * the typed text, restores previousName for a blank entry, stops on an unchanged one, and
 * otherwise sends the new name in a GuestSettingRequest with the edit controls switched off. The
 * success handler makes the sent name the new previousName and copies it into the app user's
 * firstName; the failure handler puts previousName back. Either handler turns the controls on
 * again. UpdateFromDictionary resets the name from bound data.
 */
using Wellezo.Casino;
using Wellezo.Casino.Network;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Unity;
using Wellezo.Poker.Profile;

namespace Wellezo.Poker.Unity.Profile
{
    /// <summary>
    /// Awake fetches UIInput with GetComponent, so Unity must add one wherever this component goes.
    /// </summary>
    [UnityEngine.RequireComponent(typeof(UIInput))]
    public class PlayerName : Behavior, Wellezo.Casino.Unity.DataBinding.IDictionaryDataBindingUpdater
    {
        public string zTrackCounter = "invalid_name";
        public UnityEngine.GameObject visibleButton;
        public UnityEngine.BoxCollider buttonCollider;
        
        private UIInput uiInput;
        private string previousName;

        public PlayerName()
        {
        }

        public void Awake()
        {
            this.uiInput = this.GetComponent<UIInput>();
            this.previousName = this.uiInput.value;
        }

        /// <summary>
        /// When a press ends (isDown false), selecting the input starts editing, so a tap opens the
        /// field.
        /// </summary>
        private void OnPress(bool isDown)
        {
            if (!isDown)
            {
                this.uiInput.Select();
            }
        }

        public void Submit()
        {
            // A null value counts as empty, and surrounding spaces are dropped: "  Ann " becomes
            // "Ann", and "   " becomes "" and takes the blank branch below.
            string name = this.uiInput.value == null ? string.Empty : this.uiInput.value.Trim();
            if (name.Length == 0)
            {
                // An empty name is not sent: the name stays as it was.
                this.TrackSubmit();
                this.uiInput.value = this.previousName;
                return;
            }
            // No request goes out for an unchanged name, and the field keeps the text as typed, so
            // "Ann " still shows its trailing space.
            if (name == this.previousName)
            {
                return;
            }
            this.uiInput.value = name;
            // The edit button and its collider stay off until one of the two handlers below turns
            // them back on.
            this.setEditEnabled(false);
            new GuestSettingRequest(name, null).Send(null, this.HandleGuestSettingRequestSuccess, this.HandleGuestSettingRequestFailure);
        }

        private void HandleGuestSettingRequestFailure(EPResponse response)
        {
            // The sent name is dropped and the last accepted one shows again.
            this.uiInput.value = this.previousName;
            this.setEditEnabled(true);
        }

        private void HandleGuestSettingRequestSuccess(EPResponse response)
        {
            // The field still holds the trimmed name that Submit wrote, which now becomes the
            // accepted name.
            this.previousName = this.uiInput.value;
            if (CasinoApp.Instance.user != null && CasinoApp.Instance.user.userData != null)
            {
                CasinoApp.Instance.user.userData.firstName = this.previousName;
            }
            this.setEditEnabled(true);
        }

        public void TrackSubmit()
        {
        }

        public void UpdateFromDictionary(CheckableDictionary dictionary)
        {
            // Without a name under NameKey, the current previousName is kept and simply shown
            // again.
            this.previousName = dictionary.GetValueOrDefault<string>(GuestSettingRequest.NameKey, this.previousName);
            this.uiInput.value = this.previousName;
        }

        /// <summary>
        /// Either control may be left unassigned; a null one is skipped.
        /// </summary>
        public void setEditEnabled(bool enabled)
        {
            if (this.visibleButton != null)
            {
                this.visibleButton.SetActive(enabled);
            }
            if (this.buttonCollider != null)
            {
                this.buttonCollider.enabled = enabled;
            }
        }
    }
}
