/*
 * Turns a server-sent messaging entry into a filled popup and reports what the player does with
 * it. MessagingManager first sets the ids through SetPopupId and SetTriggerId, then calls
 * InitializeFromData. That method reads the "values" sub-dictionary and fills each mapped
 * GameObject with text, a text colour, an image loaded through a callback, or a button bound to an
 * action. Releasing a button zeroes the popup's close streak in PlayerPrefs, reports acceptance,
 * then dismisses or navigates. The exit button raises the streak, reports cancellation and
 * dismisses. A report is sent only for trigger names listed under callbackTriggers, and the
 * displayed report waits for OnDisplayed.
 */
namespace Wellezo.Poker.UI.Messaging
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using Wellezo.Casino.Unity;
    using Wellezo.Casino.Unity.UI;
    using Wellezo.Casino.Unity.UI.Messaging;
    using Wellezo.Casino.Unity.UI.Popups;
    using Wellezo.Casino.Utility;

    public abstract class BaseMessagingPopup : Popup, IDelayDisplayRegistration
    {
        /// <summary>
        /// Declared with new, so inside this class and its subclasses the name ButtonClicked means
        /// this delegate and not the one inherited from Popup.
        /// </summary>
        public new delegate void ButtonClicked(Popup sender, PopupButtonClickedEventArgs e);

        /// <summary>
        /// May be left unset; InitializeFromData checks it for null before showing it or hooking
        /// its press.
        /// </summary>
        public GameObject exitButton;
        /// <summary>
        /// Each mapping's prefix plus a suffix forms a key in the values. For example, prefix
        /// "body" reads "bodyTxt", "bodyTxtCol" and "bodyImg", or "bodyAct", "bodyDest" and
        /// "bodyTxt" when isButton is set.
        /// </summary>
        public JsonToGameObjectMapping[] jsonControlledObjects;
        public UIImageButton[] buttonImages = new UIImageButton[0];
        /// <summary>
        /// The whole server entry as passed to InitializeFromData.
        /// </summary>
        protected CheckableDictionary popupData;
        /// <summary>
        /// The "values" sub-dictionary. It is null when the entry has none, and then no mapped
        /// object is filled.
        /// </summary>
        protected CheckableDictionary popupValues;
        /// <summary>
        /// The entry's own "id", or -1. Only the failure log reads it; streaks and reports use
        /// popupId.
        /// </summary>
        private int displayPopupId;
        public const string PopupIdKey = "id";
        public const int PopupIdNotAvailable = -1;
        public const string DataDictionaryKey = "values";
        public const string DismissStreakBeforeDisabling = "turnOffCount";
        public const string DismissStreakBeforeVersionDisabling = "turnOffVersionCount";
        public const string ShouldCreateExitButton = "hasXOut";
        public const string ShouldCallBackOnDestination = "callbackOnDestination";
        public const string CallbackTriggersKey = "callbackTriggers";
        public const string TextColorSuffix = "TxtCol";
        public const string TextSuffix = "Txt";
        public const string ImageSuffix = "Img";
        public const string ActionSuffix = "Act";
        public const string DestinationSuffix = "Dest";
        public const string DismissAction = "dismiss";
        public const string GoToDestinationAction = "goToDestination";
        public const string ConfirmAction = "confirm";
        public const string LinkDestination = "link";
        private const string TitleKey = "titleTxt";
        private const string CallbackTriggerCanceled = "canceled";
        private const string CallbackTriggerAccepted = "accepted";
        private const string CallbackTriggerDisplayed = "displayed";
        /// <summary>
        /// Set by SetTriggerId and sent with every report. It stays 0 if never set.
        /// </summary>
        private int triggerId;
        /// <summary>
        /// Set by SetPopupId. It names the PlayerPrefs close-streak key and is sent with every
        /// report. It stays -1 until set.
        /// </summary>
        protected int popupId;
        private bool shouldTrackIfExitPressed;
        /// <summary>
        /// Image asset name to the object waiting for it. Two mappings asking for the same asset
        /// leave only the later one here, so only that one gets the texture.
        /// </summary>
        private Dictionary<string, GameObject> requestedImages;
        /// <summary>
        /// Button object to its action and destination, looked up again when the button is
        /// released.
        /// </summary>
        private Dictionary<GameObject, ButtonAction> buttonActionInformation;
        /// <summary>
        /// Names from the entry's callbackTriggers. A name not in this set makes Register send
        /// nothing.
        /// </summary>
        private HashSet<string> callbackTriggers;
        public const string PrefabNameKey = "prefabName";
        public const string DataSourceKey = "datasourceKey";

        /// <summary> The message's name (its prefab's, as the server gives it), which its tracking names. </summary>
        protected string messagingU2UMessageName;

        /// <summary> The key of the data source (the app's) the popup keeps its values in: the data's, else the message's name. </summary>
        protected string datasourceKey = string.Empty;
        protected MemoryDataSource memoryDataSource;

        /// <summary> The server's data of the popup, as text. </summary>
        protected Dictionary<string, string> data { get; private set; }

        /// <summary> The popup's title, as the server's values give it. </summary>
        protected string title
        {
            // Empty string when the values have no titleTxt.
            get { return this.popupValues.GetChecked<string>(TitleKey, string.Empty); }
        }

        /// <summary>
        /// Both ids start at -1, and the collections exist from construction, so the handlers and
        /// OnDestroy never meet a null collection.
        /// </summary>
        protected BaseMessagingPopup()
        {
            this.popupId = PopupIdNotAvailable;
            this.displayPopupId = PopupIdNotAvailable;
            this.requestedImages = new Dictionary<string, GameObject>();
            this.buttonActionInformation = new Dictionary<GameObject, ButtonAction>();
            this.callbackTriggers = new HashSet<string>();
        }

        /// <summary>
        /// Once the image lookup is cleared, an image that finishes loading later finds no target,
        /// so no texture is set on a destroyed widget.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();
            this.requestedImages.Clear();
            this.buttonActionInformation.Clear();
        }

        /// <summary>
        /// Fills the popup from the server's data: each mapped object shows its "values" (text, text colour, image, or a
        /// button's action and destination), the exit button shows when "hasXOut" says so.
        /// </summary>
        public void InitializeFromData(CheckableDictionary data)
        {
            // The original entry is kept for subclasses alongside the text copy below.
            this.popupData = data;
            this.data = new Dictionary<string, string>();
            foreach (KeyValuePair<string, object> entry in data)
            {
                // Every top-level entry becomes text through Convert.ToString, and a null value
                // becomes an empty string.
                this.data[entry.Key] = System.Convert.ToString(entry.Value);
            }
            this.popupValues = data.GetChecked<CheckableDictionary>(DataDictionaryKey, null);
            // These names and keys are read before the values check, so a popup that fails still
            // has them for logging and tracking.
            this.displayPopupId = data.GetChecked<int>(PopupIdKey, PopupIdNotAvailable);
            // Falls back to the Popup's own popupName when the entry has no prefabName.
            this.messagingU2UMessageName = data.GetChecked<string>(PrefabNameKey, this.popupName);
            // Uses the entry's datasourceKey first, then the message name, then an empty string.
            this.datasourceKey = data.GetChecked<string>(DataSourceKey, this.messagingU2UMessageName ?? string.Empty);
            // Without values, OnInitializeFailed runs instead of OnInitializeFinished, and no
            // triggers, exit button state or objects are set up.
            if (this.popupValues == null)
            {
                this.OnInitializeFailed();
                return;
            }

            // An absent list means no reports at all. For example, ["displayed","accepted"]
            // reports display and button use but never the exit button.
            CheckableList triggers = data.GetChecked<CheckableList>(CallbackTriggersKey, null);
            for (int i = 0; triggers != null && i < triggers.Count; i++)
            {
                this.callbackTriggers.Add(triggers[i].ToString());
            }

            // hasXOut absent or false hides the exit button.
            this.shouldTrackIfExitPressed = data.GetChecked<bool>(ShouldCreateExitButton, false);
            if (this.exitButton != null)
            {
                this.exitButton.SetActive(this.shouldTrackIfExitPressed);
                // The press handler is attached even when the button is hidden. MessagingManager
                // calls InitializeFromData once per popup, so it is attached once.
                UIEventListener.Get(this.exitButton).onPress += this.OnExitButtonPressed;
            }

            // A null mapping array is treated as empty.
            foreach (JsonToGameObjectMapping value in this.jsonControlledObjects ?? new JsonToGameObjectMapping[0])
            {
                if (value.isButton)
                {
                    this.SetupButtonObject(value);
                }
                else
                {
                    this.SetupJsonObject(value);
                }
            }

            // Runs after every mapped object is set up. Images can still arrive later through
            // OnImageLoaded.
            this.OnInitializeFinished(data);
        }

        /// <summary> The server hears that the popup shows once the popup layer displays it, not while it waits its turn. </summary>
        protected override PopupDisplayedEventArgs OnDisplayed()
        {
            this.RegisterPopupOnDisplay();
            return base.OnDisplayed();
        }

        /// <summary>
        /// Logs the entry's id, not popupId. Subclasses extend this, for example to track and
        /// dismiss.
        /// </summary>
        protected virtual void OnInitializeFailed()
        {
            Wellezo.Core.Util.Log.Warning(MessagingManager.Channel, "popup {0} has no values", this.displayPopupId);
        }

        private void SetupJsonObject(JsonToGameObjectMapping value)
        {
            string text = this.popupValues.GetChecked<string>(value.prefix + TextSuffix, null);
            string color = this.popupValues.GetChecked<string>(value.prefix + TextColorSuffix, null);
            string image = this.popupValues.GetChecked<string>(value.prefix + ImageSuffix, null);
            // Only the target itself is searched for a label, while buttons also search their
            // children.
            UILabel label = value.target.GetComponent<UILabel>();
            if (label != null && text != null)
            {
                label.text = text;
            }
            if (label != null && color != null)
            {
                // Hex colour with an optional '#'. For example, "#FF8000" gives 0xFF8000, so red
                // 255/255 = 1, green 128/255 ≈ 0.502 and blue 0. Only the low 24 bits are read,
                // alpha stays 1, and text that is not hex makes Convert throw a FormatException.
                int rgb = System.Convert.ToInt32(color.TrimStart('#'), 16);
                label.color = new Color(((rgb >> 16) & 0xff) / 255f, ((rgb >> 8) & 0xff) / 255f, (rgb & 0xff) / 255f);
            }
            if (image != null)
            {
                // The target is recorded before Load is called, so a callback that runs straight
                // away still finds it.
                this.requestedImages[image] = value.target;
                UnityPrefabLoader.Load(image, this.OnImageLoaded);
            }
            // A colour alone does not keep the object shown. Only text or an image does.
            if (text == null && image == null)
            {
                this.OnJSONObjectNoVisual(value);
            }
        }

        private void SetupButtonObject(JsonToGameObjectMapping value)
        {
            string action = this.popupValues.GetChecked<string>(value.prefix + ActionSuffix, null);
            // A button with no action key is hidden through the same hook as an object with
            // nothing to show.
            if (action == null)
            {
                this.OnJSONObjectNoVisual(value);
                return;
            }

            UILabel label = value.target.GetComponentInChildren<UILabel>();
            string text = this.popupValues.GetChecked<string>(value.prefix + TextSuffix, null);
            if (label != null && text != null)
            {
                label.text = text;
            }
            // The destination may be null. It is only used by goToDestination.
            this.buttonActionInformation[value.target] = new ButtonAction { action = action, destination = this.popupValues.GetChecked<string>(value.prefix + DestinationSuffix, null) };
            UIEventListener.Get(value.target).onPress += this.OnButtonPressed;
        }

        /// <summary> An object the data gives nothing to show is hidden. </summary>
        protected virtual void OnJSONObjectNoVisual(JsonToGameObjectMapping objectMap)
        {
            // Subclasses may override this to keep such objects visible or handle them another
            // way.
            objectMap.target.SetActive(false);
        }

        /// <summary>
        /// Nothing happens when the name was never requested or the target has no UITexture. An
        /// asset that is not a Texture sets mainTexture to null.
        /// </summary>
        protected virtual void OnImageLoaded(string assetName, UnityEngine.Object asset)
        {
            GameObject target;
            UITexture texture;
            if (this.requestedImages.TryGetValue(assetName, out target) && (texture = target.GetComponent<UITexture>()) != null)
            {
                texture.mainTexture = asset as Texture;
            }
        }

        /// <summary>
        /// NGUI calls onPress on both press and release. The action runs on release only, and only
        /// for objects registered in SetupButtonObject.
        /// </summary>
        private void OnButtonPressed(GameObject whichButton, bool isDown)
        {
            ButtonAction information;
            if (!isDown && this.buttonActionInformation.TryGetValue(whichButton, out information))
            {
                this.ExecuteButtonAction(whichButton, information.action, information.destination);
            }
        }

        /// <summary> Closing the popup counts toward turning it off (the close streak) and tells the server it was canceled. </summary>
        protected virtual void OnExitButtonPressed(GameObject exitButton, bool isDown)
        {
            // Acts on release only.
            if (isDown)
            {
                return;
            }
            // With popupId 42 the key is "MessagingManager.CloseStreak.42", and a stored 2 becomes
            // 3. MessagingManager.GeneratePopup skips the popup once this count reaches its
            // turnOffCount.
            string streakKey = MessagingManager.CloseStreakPrefix + this.popupId;
            PlayerPrefs.SetInt(streakKey, PlayerPrefs.GetInt(streakKey, 0) + 1);
            // The cancel report is sent before Dismiss, while the popup still has its ids.
            this.RegisterPopupOnCancel();
            this.Dismiss();
        }

        /// <summary>
        /// Any accepted button action brings the streak back to 0, so only consecutive closes count
        /// toward turning the popup off.
        /// </summary>
        protected void ResetViewCount()
        {
            PlayerPrefs.SetInt(MessagingManager.CloseStreakPrefix + this.popupId, 0);
        }

        private void ExecuteButtonAction(GameObject button, string action, string destination)
        {
            // The reset and the accepted report happen for every action. An action other than
            // dismiss or goToDestination, such as "confirm", does nothing else here.
            this.ResetViewCount();
            this.RegisterPopupOnAccept();
            if (action == DismissAction)
            {
                this.OnDismissAction(button);
            }
            else if (action == GoToDestinationAction)
            {
                this.OnGoToDestinationAction(button, destination);
            }
        }

        /// <summary>
        /// The popup dismisses first, then asks the navigation service registered through Service
        /// for the destination, passing no data.
        /// </summary>
        protected virtual void OnGoToDestinationAction(GameObject button, string destination)
        {
            this.Dismiss();
            Service.Get<Wellezo.Poker.Navigation.INavigationController>().NavigateTo(destination, null);
        }

        protected virtual void OnInitializeFinished(CheckableDictionary data)
        {
        }

        protected virtual void OnDismissAction(GameObject button)
        {
            this.Dismiss();
        }

        /// <summary>
        /// Lets subclasses dismiss the popup without overriding any of the action hooks.
        /// </summary>
        protected void DoDismiss()
        {
            this.Dismiss();
        }

        protected void RegisterPopupOnAccept()
        {
            // Each of these three methods pairs a trigger name from the entry with the request's
            // matching CallbackAction.
            this.Register(CallbackTriggerAccepted, RegisterPopupDisplayedRequest.CallbackAction.Accepted);
        }

        protected void RegisterPopupOnDisplay()
        {
            this.Register(CallbackTriggerDisplayed, RegisterPopupDisplayedRequest.CallbackAction.Displayed);
        }

        protected void RegisterPopupOnCancel()
        {
            this.Register(CallbackTriggerCanceled, RegisterPopupDisplayedRequest.CallbackAction.Canceled);
        }

        /// <summary> The server hears of what the player did when the popup's callback triggers name it. </summary>
        private void Register(string callbackTrigger, RegisterPopupDisplayedRequest.CallbackAction callbackAction)
        {
            // For example, with callbackTriggers ["accepted"], OnDisplayed and the exit button
            // send nothing, and a button press sends Accepted.
            if (this.callbackTriggers.Contains(callbackTrigger))
            {
                // Sends popupId and triggerId as they are, -1 and 0 when the setters were never
                // called.
                new RegisterPopupDisplayedRequest(this.popupId, this.triggerId, callbackAction).Send();
            }
        }

        /// <summary>
        /// MessagingManager calls both setters before InitializeFromData, so the ids are in place
        /// for every report and streak key.
        /// </summary>
        public void SetPopupId(int popupId)
        {
            this.popupId = popupId;
        }

        public void SetTriggerId(int triggerId)
        {
            this.triggerId = triggerId;
        }

        /// <summary>
        /// One entry per button in buttonActionInformation: the action name, and its destination if
        /// it has one.
        /// </summary>
        protected class ButtonAction
        {
            public string action;
            public string destination;

            public ButtonAction()
            {
            }
        }
    }
}
