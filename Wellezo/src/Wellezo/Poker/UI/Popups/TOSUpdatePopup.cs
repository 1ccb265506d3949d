/*
 * Drives the terms-of-service update popup on top of BaseMessagingPopup's message data. A failed
 * initialization is only tracked, while a finished one sets initialized and hooks the confirm
 * button's press. Confirming tracks the click, removes the message by its id from the messaging
 * manager and dismisses. Dismissing or clicking a link is tracked before the base class handles
 * it. Dismissal and destruction both turn the tween and drag highlight back on for image buttons
 * whose normal sprite has the name checked there, and clear the main menu animator's
 * displayClubPopupTOS flag.
 */
using System;
using UnityEngine;
using Wellezo.Casino.Analytics;
using Wellezo.Casino.Network;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.UI.Messaging;
using MessagingService = Wellezo.Poker.UI.Messaging.MessagingManager;
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.UI.Popups
{
    /// <summary>
    /// A popup to inform the player that changes were made to the ToS or privacy policy.
    /// This popup presents links to the ToS and privacy policy where the player may view
    /// the items in detail, and a confirmation button to acknowledge that they've seen the
    /// new changes.
    /// </summary>
    public class TOSUpdatePopup : BaseMessagingPopup
    {
        protected const string PopupVersionKey = "popupVersion";

        private const string ZtrackCounterFlow = "TOS";
        private const string ZtrackKingdomView = "view";
        private const string ZtrackKingdomClick = "click";
        private const string ZtrackKingdomFail = "fail";

        private const string ZtrackFamilyTOS = "tos";
        private const string ZtrackFamilyPrivacy = "privacy";

        [SerializeField]
        private GameObject confirmButton;

        [SerializeField]
        private GameObject tosButton;

        [SerializeField]
        private GameObject privacyButton;

        protected int tosVersion;

        protected bool initialized;

        public override void OnDestroy()
        {
            base.OnDestroy();

            foreach (UIImageButton button in buttonImages)
            {
                if (button.normalSprite.Equals("ClubShovelstonTab"))
                {
                    UIButtonTween tween = button.gameObject.GetComponent<UIButtonTween>();
                    tween.isEnabled = true;
                    tween.dragHighlight = true;
                }
            }

            // GameObject.Find returns null when no active object has that name, and the animator
            // step is then skipped, so a missing main menu is tolerated.
            GameObject mainMenu = GameObject.Find("MainMenuScreenNew");
            Animator mainMenuAnimator = mainMenu != null ? mainMenu.GetComponent<Animator>() : null;
            if (mainMenuAnimator != null)
            {
                mainMenuAnimator.SetBool("displayClubPopupTOS", false);
            }
        }

        protected override void OnInitializeFailed()
        {
            Service.Get<ZTrackTracker>().TrackEvent(ZtrackCounterFlow, ZtrackKingdomFail, DismissAction);
        }

        protected override void OnInitializeFinished(CheckableDictionary data)
        {
            initialized = true;
            // The confirm handler is only added once initialization succeeds, so a failed popup
            // can't remove the message.
            UIEventListener.Get(confirmButton).onPress += OnConfirmPressed;
        }

        protected override void OnDismissAction(GameObject button)
        {
            Service.Get<ZTrackTracker>()
                   .TrackEvent(ZtrackCounterFlow, ZtrackKingdomClick, DismissAction, title);

            foreach (UIImageButton uiImageButton in buttonImages)
            {
                if (uiImageButton.normalSprite.Equals("ClubShovelstonTab"))
                {
                    UIButtonTween tween = uiImageButton.gameObject.GetComponent<UIButtonTween>();
                    tween.isEnabled = true;
                    tween.dragHighlight = true;
                }
            }

            GameObject mainMenu = GameObject.Find("MainMenuScreenNew");
            Animator mainMenuAnimator = mainMenu != null ? mainMenu.GetComponent<Animator>() : null;
            if (mainMenuAnimator != null)
            {
                mainMenuAnimator.SetBool("displayClubPopupTOS", false);
            }

            // The base dismissal runs last, after tracking and restoring the buttons and the menu
            // flag.
            base.OnDismissAction (button);
        }
        
        protected override void OnGoToDestinationAction(GameObject button, string destination)
        {
            if (button == tosButton || button == privacyButton)
            {   
                // Only the two link buttons are tracked, each under its own family; any other
                // destination goes straight to the base class.
                string kingdom = button == tosButton ? ZtrackFamilyTOS : ZtrackFamilyPrivacy;
                
                Service.Get<ZTrackTracker>()
                       .TrackEvent(ZtrackCounterFlow, ZtrackKingdomClick, kingdom, LinkDestination, data["messageId"]);
            }

            base.OnGoToDestinationAction (button, destination);

        }

        private void OnConfirmPressed(GameObject button, bool isDown)
        {   
            // NGUI press events fire on both press and release; only the press counts, so one
            // click confirms once.
            if (!isDown)
            {
                return;
            }

            Service.Get<ZTrackTracker>()
                   .TrackEvent(ZtrackCounterFlow, ZtrackKingdomClick, ConfirmAction, data["messageId"], title);

            // The message is removed by the same id the event carries, before the popup is
            // dismissed.
            Service.Get<MessagingService>().RemoveMessage(data["messageId"]);

            DoDismiss();
        }
    }
}
