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
        public GameObject exitButton;
        public JsonToGameObjectMapping[] jsonControlledObjects;
        protected CheckableDictionary popupData;
        protected CheckableDictionary popupValues;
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
        private const string CallbackTriggerCanceled = "canceled";
        private const string CallbackTriggerAccepted = "accepted";
        private const string CallbackTriggerDisplayed = "displayed";
        private int triggerId;
        protected int popupId;
        private bool shouldTrackIfExitPressed;
        private Dictionary<string, GameObject> requestedImages;
        private Dictionary<GameObject, ButtonAction> buttonActionInformation;
        private HashSet<string> callbackTriggers;

        protected BaseMessagingPopup()
        {
        }

        public override void OnDestroy()
        {
        }

        public void InitializeFromData(CheckableDictionary data)
        {
        }

        protected virtual void OnInitializeFailed()
        {
        }

        private void SetupJsonObject(JsonToGameObjectMapping value)
        {
        }

        private void SetupButtonObject(JsonToGameObjectMapping value)
        {
        }

        protected virtual void OnJSONObjectNoVisual(JsonToGameObjectMapping objectMap)
        {
        }

        protected virtual void OnImageLoaded(string assetName, UnityEngine.Object asset)
        {
        }

        private void OnButtonPressed(GameObject whichButton, bool isDown)
        {
        }

        protected virtual void OnExitButtonPressed(GameObject exitButton, bool isDown)
        {
        }

        protected void ResetViewCount()
        {
        }

        private void ExecuteButtonAction(GameObject button, string action, string destination)
        {
        }

        protected virtual void OnGoToDestinationAction(GameObject button, string destination)
        {
        }

        protected abstract void OnInitializeFinished(CheckableDictionary data);

        protected abstract void OnDismissAction(GameObject button);

        protected void RegisterPopupOnAccept()
        {
        }

        protected void RegisterPopupOnDisplay()
        {
        }

        protected void RegisterPopupOnCancel()
        {
        }

        public void SetPopupId(int popupId)
        {
        }

        public void SetTriggerId(int triggerId)
        {
        }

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
