using UnityEngine;

using Wellezo.Casino.Unity;

using Wellezo.Poker.UI.Popups;

using Wellezo.Poker.PokerCore.Platform;
using Wellezo.Casino.Unity.UI.Popups;

namespace Wellezo.Poker.UI.Chat
{
    public class ChatKeyboardController : Behavior
    {
        //--------------------------------------------------------
        // Public Delegates
        //--------------------------------------------------------
        #region public delegates

        /// <summary>
        /// Delegate for the KeyboardShown event.
        /// </summary>
        public delegate void KeyboardShownHandler();

        #endregion
        
        //--------------------------------------------------------
        // Public Events
        //--------------------------------------------------------
        #region public events
        
        /// <summary>
        /// Occurs when the keyboard has opened.
        /// </summary>
        public event KeyboardShownHandler keyboardShown;
        
        #endregion

        //--------------------------------------------------------
        // Public Members
        //--------------------------------------------------------
        #region public vars

        public GameObject keyboardButton;
        public PlayerChatWindow chatWindow;
        public ChatWindowPopup chatPopup;
        
        public static string keyboardCache = null;
        
        public TouchScreenKeyboard activeKeyboard
        {
            protected set; get;
        }
        
        private bool shouldOpenKeyboardImmediately = false;
        
        #endregion

        #region MonoBehaviour methods
        void Awake()
        {
#if MOBILE_BUILD && UMP_ENABLED
            WellezoFramework.Framework.Dispatcher.Events.Subscribe(WellezoFramework.Framework.Dispatcher.Events.OnTouchKeyboardDone, this.OnTouchKeyboardDone);
#endif
        }

        public void Start()
        {
            if (keyboardCache != null)
            {
                activeKeyboard = TouchScreenKeyboard.Open(keyboardCache);
                EnableKeyboard();
                shouldOpenKeyboardImmediately = true;
                keyboardCache = null;
            }
            else
            {
                TouchScreenKeyboard.hideInput = true;
            }
        }

        public void EnableKeyboard()
        {
#if EXCLUDE_TOUCH_KEYBOARD_MESSAGES
    #if MOBILE_BUILD
            ActivateInputUMP.Activate();
    #elif UNITY_EDITOR
            activeKeyboard = TouchScreenKeyboard.Open("", TouchScreenKeyboardType.ASCIICapable, false, true, false, false);
    #endif
#else
            WindowActivityManager.OnBeginEdit("Chat");
#endif
            if(this.keyboardShown != null)
            {
                this.keyboardShown();
            }
        }

        private void DisableKeyboard()
        {
#if EXCLUDE_TOUCH_KEYBOARD_MESSAGES
#if MOBILE_BUILD
            ActivateInputUMP.Deactivate();
#elif UNITY_EDITOR
            TouchScreenKeyboard.hideInput = true;
            if (activeKeyboard != null)
            {
                activeKeyboard.active = false;
                activeKeyboard = null;
            }
#endif
#else
            WindowActivityManager.OnEndEdit();
#endif
        }

        private void PopupDismissed(Popup popup, PopupDismissedEventArgs eventArgs)
        {
            DisableKeyboard();
            chatPopup.dismissed -= PopupDismissed;
        }
        
        /// <summary>
        /// Checks for keyboardDone state.
        /// </summary>
        public void Update()
        {
#if EXCLUDE_TOUCH_KEYBOARD_MESSAGES
            if (null != activeKeyboard)
            {
                if (shouldOpenKeyboardImmediately)
                {
                    activeKeyboard.active = true;
                    shouldOpenKeyboardImmediately = false;
                }
                else
                {
                    // Check for the keyboard status.
                    TouchScreenKeyboard.Status keyStatus = activeKeyboard.status;

                    // if we are here, then the enter key has been hit or the keyboard 
                    // has been hidden by the user.
                    if (keyStatus == TouchScreenKeyboard.Status.Done ||
                        keyStatus == TouchScreenKeyboard.Status.Canceled)
                    {
                        if (keyStatus == TouchScreenKeyboard.Status.Canceled)
                        {
                            activeKeyboard.text = string.Empty;
                        }

                        chatWindow.SendChatMessage(activeKeyboard.text, PlayerChatWindow.ChatMessageType.CustomMessage);

                        DisableKeyboard();
                        activeKeyboard = null;
                    }
                }
            }
#endif
        }

        public void AppPausedHandler()
        {
            this.DisableKeyboard();
        }
        
        #endregion
        
        #region private methods

        public void OnDestroy()
        {
#if MOBILE_BUILD && UMP_ENABLED
            WellezoFramework.Framework.Dispatcher.Events.Unsubscribe(WellezoFramework.Framework.Dispatcher.Events.OnTouchKeyboardDone, this.OnTouchKeyboardDone);
#endif
        }

        void OnTouchKeyboardDone(GameObject gameObject)
        {
            chatWindow.SendChatMessage(activeKeyboard.text, PlayerChatWindow.ChatMessageType.CustomMessage);
            DisableKeyboard();
        }

        #endregion

    }
}
